/*
 * lhDifferentialCount: the differential count engine behind LhDifferentialCountWrapper. It finds
 * the white cells of a stained smear by their purple nuclei, identifies each as one of five
 * kinds, in the front end's order, and marks it on the image in a colour for its kind.
 */
#include <math.h>
#include <stdlib.h>
#include <string.h>
#include "lhImage.h"

#define NEUTROPHIL 0
#define BASOPHIL 1
#define EOSINOPHIL 2
#define LYMPHOCYTE 3
#define MONOCYTE 4
#define LH_KINDS 5

/* A nucleus pixel is purple: blue at least this far above green. */
#define LH_PURPLE 40
/* Pieces of a mask smaller than this are specks. */
#define LH_MIN_PIECE_AREA 10
/* A red cell's area when the image shows none. */
#define LH_DEFAULT_RBC_AREA 400
/* The share of the pixels around a nucleus that decides its cytoplasm's colour. */
#define LH_CYTOPLASM_SHARE 0.25

static const unsigned char kindColours[LH_KINDS][3] =
{
	{0, 0, 255}, {0, 0, 0}, {255, 128, 0}, {0, 160, 0}, {0, 200, 200}
};

static LhImage image;
static int kindCounts[LH_KINDS];
static int cellCount;

LH_EXPORT void lhDisposeDiffCount(void)
{
	lhImageFree(&image);
	memset(kindCounts, 0, sizeof(kindCounts));
	cellCount = 0;
}

LH_EXPORT int lhInitDiffCount(void)
{
	lhDisposeDiffCount();
	return 0;
}

LH_EXPORT int lhLoadImage(const char *filePath)
{
	memset(kindCounts, 0, sizeof(kindCounts));
	cellCount = 0;
	return lhImageLoad(&image, filePath);
}

LH_EXPORT int lhGetImageWidth(void)
{
	return image.width;
}

LH_EXPORT int lhGetImageHeight(void)
{
	return image.height;
}

static int lhCompareInt(const void *a, const void *b)
{
	return *(const int *)a - *(const int *)b;
}

static int lhFindRoot(int *parent, int i)
{
	while(parent[i] != i)
		i = parent[i] = parent[parent[i]];
	return i;
}

/* Whether two boxes lie within gap pixels of each other across and down. */
static int lhNear(const LhBlob *a, const LhBlob *b, int gap)
{
	return a->minX - b->maxX <= gap && b->minX - a->maxX <= gap && a->minY - b->maxY <= gap && b->minY - a->maxY <= gap;
}

/*
 * Red cells are the pink pixels (red well above green, blue not below green) that are not nuclei;
 * their mean gray sets how dark a nucleus is, and the median area of their pieces a cell's size.
 */
static void lhMeasureRedCells(const unsigned char *gray, int *labels, int *rbcGray, int *rbcArea)
{
	int n = image.width * image.height, i, pieces, kept = 0, pixels = 0;
	double sum = 0;
	unsigned char *mask = malloc(n);
	int *areas;
	LhBlob *blobs;
	for(i = 0; i < n; i++)
	{
		const unsigned char *p = image.rgb + 3 * i;
		mask[i] = p[0] > p[1] + 30 && p[2] >= p[1] && p[0] >= p[2];
		if(mask[i])
		{
			sum += gray[i];
			pixels++;
		}
	}
	*rbcGray = pixels > 0 ? (int)(sum / pixels) : 255;
	pieces = lhLabel(mask, image.width, image.height, labels, &blobs);
	areas = malloc((pieces > 0 ? pieces : 1) * sizeof(int));
	for(i = 0; i < pieces; i++)
		if(blobs[i].area >= LH_MIN_PIECE_AREA)
			areas[kept++] = blobs[i].area;
	qsort(areas, kept, sizeof(int), lhCompareInt);
	*rbcArea = kept > 0 ? areas[kept / 2] : LH_DEFAULT_RBC_AREA;
	free(areas);
	free(blobs);
	free(mask);
}

/*
 * Finds and identifies the white cells. Nuclei are the purple pixels darker than the red cells;
 * nucleus pieces within a third of a red cell's width of each other make one cell, and the pieces
 * are its lobes. Around the nucleus, cytoplasm that is red-orange makes an eosinophil and
 * cytoplasm as dark as the nucleus a basophil; otherwise two or more lobes make a neutrophil, and
 * a single nucleus a lymphocyte when it is about a red cell's size, a monocyte when clearly larger.
 */
LH_EXPORT void lhStartDiffCount(void)
{
	int n = image.width * image.height, i, j, pieces, rbcGray, rbcArea, gap;
	unsigned char *gray, *nucleus;
	int *labels, *parent;
	LhBlob *blobs;
	memset(kindCounts, 0, sizeof(kindCounts));
	cellCount = 0;
	if(image.rgb == NULL)
		return;
	gray = lhImageGray(&image);
	nucleus = malloc(n);
	labels = malloc(n * sizeof(int));
	lhMeasureRedCells(gray, labels, &rbcGray, &rbcArea);
	gap = (int)(2 * sqrt(rbcArea / M_PI) / 3);
	for(i = 0; i < n; i++)
	{
		const unsigned char *p = image.rgb + 3 * i;
		nucleus[i] = p[2] > p[1] + LH_PURPLE && gray[i] < rbcGray;
	}
	pieces = lhLabel(nucleus, image.width, image.height, labels, &blobs);
	parent = malloc((pieces > 0 ? pieces : 1) * sizeof(int));
	for(i = 0; i < pieces; i++)
		parent[i] = i;
	for(i = 0; i < pieces; i++)
		for(j = i + 1; j < pieces; j++)
			if(blobs[i].area >= LH_MIN_PIECE_AREA && blobs[j].area >= LH_MIN_PIECE_AREA && lhNear(&blobs[i], &blobs[j], gap))
				parent[lhFindRoot(parent, i)] = lhFindRoot(parent, j);
	for(i = 0; i < pieces; i++)
	{
		LhBlob cell;
		int lobes = 0, x, y, ring = 0, redOrange = 0, dark = 0, kind, x0, y0, x1, y1;
		double nucleusGray = 0;
		if(lhFindRoot(parent, i) != i)
			continue;
		memset(&cell, 0, sizeof(cell));
		cell.minX = cell.minY = n;
		for(j = 0; j < pieces; j++)
		{
			if(lhFindRoot(parent, j) != i || blobs[j].area < LH_MIN_PIECE_AREA)
				continue;
			lobes++;
			cell.area += blobs[j].area;
			if(blobs[j].minX < cell.minX) cell.minX = blobs[j].minX;
			if(blobs[j].minY < cell.minY) cell.minY = blobs[j].minY;
			if(blobs[j].maxX > cell.maxX) cell.maxX = blobs[j].maxX;
			if(blobs[j].maxY > cell.maxY) cell.maxY = blobs[j].maxY;
		}
		/* A white cell's nucleus is at least a quarter of a red cell; smaller purple is platelets. */
		if(lobes == 0 || cell.area < rbcArea / 4)
			continue;
		for(y = cell.minY; y <= cell.maxY; y++)
			for(x = cell.minX; x <= cell.maxX; x++)
				if(nucleus[y * image.width + x] && lhFindRoot(parent, labels[y * image.width + x] - 1) == i)
					nucleusGray += gray[y * image.width + x];
		nucleusGray /= cell.area;
		x0 = cell.minX - gap; y0 = cell.minY - gap; x1 = cell.maxX + gap; y1 = cell.maxY + gap;
		for(y = y0; y <= y1; y++)
			for(x = x0; x <= x1; x++)
			{
				const unsigned char *p;
				int q = y * image.width + x;
				if(x < 0 || y < 0 || x >= image.width || y >= image.height || nucleus[q])
					continue;
				p = image.rgb + 3 * q;
				ring++;
				if(p[0] > p[2] + 100 && p[0] > p[1] + 40)
					redOrange++;
				else if(gray[q] <= nucleusGray + 30)
					dark++;
			}
		if(redOrange > LH_CYTOPLASM_SHARE * ring)
			kind = EOSINOPHIL;
		else if(dark > LH_CYTOPLASM_SHARE * ring)
			kind = BASOPHIL;
		else if(lobes >= 2)
			kind = NEUTROPHIL;
		else if(cell.area <= 3 * rbcArea / 2)
			kind = LYMPHOCYTE;
		else
			kind = MONOCYTE;
		kindCounts[kind]++;
		cellCount++;
		lhDrawRect(&image, x0, y0, x1, y1, kindColours[kind][0], kindColours[kind][1], kindColours[kind][2]);
		lhDrawRect(&image, x0 - 1, y0 - 1, x1 + 1, y1 + 1, kindColours[kind][0], kindColours[kind][1], kindColours[kind][2]);
	}
	free(parent);
	free(blobs);
	free(labels);
	free(nucleus);
	free(gray);
}

LH_EXPORT int lhFillImageDataToByteArray(unsigned char *imageArray)
{
	return lhImageFillBGR(&image, imageArray);
}

/* Adds this image's count of each kind into result; returns the number of white cells in it. */
LH_EXPORT int lhCountAndIdentifyWBC(int *result)
{
	int kind;
	for(kind = 0; kind < LH_KINDS; kind++)
		result[kind] += kindCounts[kind];
	return cellCount;
}
