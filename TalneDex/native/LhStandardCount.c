/*
 * LhStandardCount: the standard count engine behind LhStandardCountWrapper. It holds one loaded
 * image, the image shown after a count (the loaded one with the counted cells marked) and the 25
 * counting squares, a 5 by 5 grid over the image numbered row by row from 0.
 */
#include <stdlib.h>
#include "lhImage.h"

#define LH_SQUARES_A_SIDE 5
#define LH_SQUARES (LH_SQUARES_A_SIDE * LH_SQUARES_A_SIDE)
/* Dark pieces smaller than this are specks, not cells, in the automatic count. */
#define LH_MIN_CELL_AREA 10

static LhImage loaded;
static LhImage shown;

/* Loads the file, freeing any earlier image; -1 when it can't be read, else 0. */
LH_EXPORT int lhInitStandardCount(const char *filePath, int type)
{
	lhImageFree(&shown);
	if(lhImageLoad(&loaded, filePath) < 0)
		return -1;
	return lhImageCopy(&shown, &loaded);
}

/* Square n's geometry; each square lies inside the image with its right and bottom edges. */
static int lhSquare(int sqrNo, int *x, int *y, int *w, int *h)
{
	if(loaded.rgb == NULL || sqrNo < 0 || sqrNo >= LH_SQUARES)
		return -1;
	*w = (loaded.width - 1) / LH_SQUARES_A_SIDE;
	*h = (loaded.height - 1) / LH_SQUARES_A_SIDE;
	*x = (sqrNo % LH_SQUARES_A_SIDE) * *w;
	*y = (sqrNo / LH_SQUARES_A_SIDE) * *h;
	return 0;
}

/*
 * Counts the 8-connected pieces of the pixels darker than threshold that are at least minArea
 * large and whose centre lies in square sqrNo (anywhere for -1), and marks each on the shown
 * image, which starts again from the loaded one.
 */
static int lhCountCells(const unsigned char *gray, int threshold, int minArea, int sqrNo)
{
	int n = loaded.width * loaded.height, i, pieces, count = 0;
	int sx = 0, sy = 0, sw = 0, sh = 0, inSquare = lhSquare(sqrNo, &sx, &sy, &sw, &sh) == 0;
	unsigned char *mask = malloc(n);
	int *labels = malloc(n * sizeof(int));
	LhBlob *blobs;
	for(i = 0; i < n; i++)
		mask[i] = gray[i] < threshold;
	pieces = lhLabel(mask, loaded.width, loaded.height, labels, &blobs);
	lhImageCopy(&shown, &loaded);
	for(i = 0; i < pieces; i++)
	{
		double cx = blobs[i].sumX / blobs[i].area, cy = blobs[i].sumY / blobs[i].area;
		if(blobs[i].area < minArea)
			continue;
		if(inSquare && (cx < sx || cx > sx + sw || cy < sy || cy > sy + sh))
			continue;
		count++;
		lhDrawRect(&shown, blobs[i].minX - 1, blobs[i].minY - 1, blobs[i].maxX + 1, blobs[i].maxY + 1, 0, 255, 0);
	}
	if(inSquare)
		lhDrawRect(&shown, sx, sy, sx + sw, sy + sh, 0, 191, 255);
	free(blobs);
	free(labels);
	free(mask);
	return count;
}

/*
 * Cells are the pixels darker than the threshold that Otsu's method finds from the image's gray
 * levels; returns their number, or -1 with no image.
 */
LH_EXPORT int lhStartAutomaticCount(void)
{
	int hist[256], count;
	unsigned char *gray;
	if(loaded.rgb == NULL)
		return -1;
	gray = lhImageGray(&loaded);
	lhHistogram(gray, loaded.width * loaded.height, hist);
	count = lhCountCells(gray, lhOtsuThreshold(hist) + 1, LH_MIN_CELL_AREA, -1);
	free(gray);
	return count;
}

/*
 * The user's example cells (the first noOfCells rows of cellCenters, x then y) set the threshold
 * halfway between their darkness, the mean gray over a cellDim-wide window at each centre, and
 * the background's, the commonest gray level lighter than the cells. Pieces smaller than a
 * quarter of cellDim squared are not cells; only the cells whose centre lies in square sqrNo
 * are counted (the whole image for -1). Returns that number, or -1 with no image.
 */
LH_EXPORT int lhStartInteractiveCount(int noOfCells, int sqrNo, int cellCenters[][2], int cellDim)
{
	int hist[256], i, x, y, samples = 0, background, level, count;
	double darkness = 0;
	unsigned char *gray;
	if(loaded.rgb == NULL || noOfCells <= 0)
		return -1;
	gray = lhImageGray(&loaded);
	for(i = 0; i < noOfCells; i++)
	{
		int x0 = cellCenters[i][0] - cellDim / 2, y0 = cellCenters[i][1] - cellDim / 2;
		for(y = y0; y < y0 + cellDim; y++)
			for(x = x0; x < x0 + cellDim; x++)
				if(x >= 0 && y >= 0 && x < loaded.width && y < loaded.height)
				{
					darkness += gray[y * loaded.width + x];
					samples++;
				}
	}
	darkness = samples > 0 ? darkness / samples : 0;
	lhHistogram(gray, loaded.width * loaded.height, hist);
	background = 255;
	for(level = (int)darkness + 1; level < 256; level++)
		if(hist[level] > hist[background])
			background = level;
	count = lhCountCells(gray, (int)((darkness + background) / 2), cellDim * cellDim / 4, sqrNo);
	free(gray);
	return count;
}

LH_EXPORT int lhGetStandardCountImageWidth(void)
{
	return loaded.width;
}

LH_EXPORT int lhGetStandardCountImageHeight(void)
{
	return loaded.height;
}

LH_EXPORT int lhFillImageDataToByteArray(unsigned char *imageArray)
{
	return lhImageFillBGR(&shown, imageArray);
}

LH_EXPORT int lhGetSquareX(int sqrNo)
{
	int x, y, w, h;
	return lhSquare(sqrNo, &x, &y, &w, &h) < 0 ? -1 : x;
}

LH_EXPORT int lhGetSquareY(int sqrNo)
{
	int x, y, w, h;
	return lhSquare(sqrNo, &x, &y, &w, &h) < 0 ? -1 : y;
}

LH_EXPORT int lhGetSquareWidth(int sqrNo)
{
	int x, y, w, h;
	return lhSquare(sqrNo, &x, &y, &w, &h) < 0 ? -1 : w;
}

LH_EXPORT int lhGetSquareHeight(int sqrNo)
{
	int x, y, w, h;
	return lhSquare(sqrNo, &x, &y, &w, &h) < 0 ? -1 : h;
}

LH_EXPORT void lhFinishAutomaticCellCount(void)
{
	lhImageFree(&loaded);
	lhImageFree(&shown);
}

LH_EXPORT void lhFinishInteractiveCellCount(void)
{
	lhImageFree(&loaded);
	lhImageFree(&shown);
}
