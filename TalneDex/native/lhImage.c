/*
 * Image loading, gray levels, thresholds, labelling and marking shared by the two native count
 * libraries. Images are decoded with stb_image (Debian's libstb).
 */
#include <stdlib.h>
#include <string.h>
#include <stb/stb_image.h>
#include "lhImage.h"

/* Loads a BMP, JPEG, PNG or GIF file, freeing the image held before; -1 when it can't be read. */
int lhImageLoad(LhImage *img, const char *path)
{
	int channels;
	lhImageFree(img);
	img->rgb = stbi_load(path, &img->width, &img->height, &channels, 3);
	if(img->rgb == NULL)
	{
		img->width = img->height = 0;
		return -1;
	}
	return 0;
}

int lhImageCopy(LhImage *dst, const LhImage *src)
{
	size_t size = (size_t)src->width * src->height * 3;
	lhImageFree(dst);
	if(src->rgb == NULL || (dst->rgb = malloc(size)) == NULL)
		return -1;
	memcpy(dst->rgb, src->rgb, size);
	dst->width = src->width;
	dst->height = src->height;
	return 0;
}

void lhImageFree(LhImage *img)
{
	free(img->rgb);
	img->rgb = NULL;
	img->width = img->height = 0;
}

/* Blue, green, red bytes a pixel, rows from top to bottom, no padding; -1 with no image. */
int lhImageFillBGR(const LhImage *img, unsigned char *buffer)
{
	int i, n;
	if(img->rgb == NULL || buffer == NULL)
		return -1;
	n = img->width * img->height;
	for(i = 0; i < n; i++)
	{
		buffer[3 * i] = img->rgb[3 * i + 2];
		buffer[3 * i + 1] = img->rgb[3 * i + 1];
		buffer[3 * i + 2] = img->rgb[3 * i];
	}
	return 0;
}

/* The luminance of each pixel, 0 black to 255 white; the caller frees it. */
unsigned char *lhImageGray(const LhImage *img)
{
	int i, n = img->width * img->height;
	unsigned char *gray = malloc(n > 0 ? n : 1);
	const unsigned char *p = img->rgb;
	for(i = 0; i < n; i++, p += 3)
		gray[i] = (unsigned char)((299 * p[0] + 587 * p[1] + 114 * p[2]) / 1000);
	return gray;
}

void lhHistogram(const unsigned char *gray, int n, int hist[256])
{
	int i;
	memset(hist, 0, 256 * sizeof(int));
	for(i = 0; i < n; i++)
		hist[gray[i]]++;
}

/*
 * Otsu's method: the level t that best parts the gray levels into 0..t and t+1..255, by the
 * largest variance between the two classes; -1 when the image has a single level.
 */
int lhOtsuThreshold(const int hist[256])
{
	double total = 0, sumAll = 0, weightDark = 0, sumDark = 0, best = 0;
	int t, threshold = -1;
	for(t = 0; t < 256; t++)
	{
		total += hist[t];
		sumAll += (double)t * hist[t];
	}
	for(t = 0; t < 255; t++)
	{
		double weightLight, meanDark, meanLight, between;
		weightDark += hist[t];
		sumDark += (double)t * hist[t];
		weightLight = total - weightDark;
		if(weightDark == 0 || weightLight == 0)
			continue;
		meanDark = sumDark / weightDark;
		meanLight = (sumAll - sumDark) / weightLight;
		between = weightDark * weightLight * (meanDark - meanLight) * (meanDark - meanLight);
		if(between > best)
		{
			best = between;
			threshold = t;
		}
	}
	return threshold;
}

/*
 * Labels the 8-connected pieces of the non-zero pixels of mask: labels[i] is 0 outside them, else
 * the piece's number from 1. *blobs gets the pieces (the caller frees it); returns their number.
 */
int lhLabel(const unsigned char *mask, int width, int height, int *labels, LhBlob **blobs)
{
	int n = width * height, count = 0, capacity = 16, start;
	int *stack = malloc((n > 0 ? n : 1) * sizeof(int));
	LhBlob *list = malloc(capacity * sizeof(LhBlob));
	memset(labels, 0, (n > 0 ? n : 1) * sizeof(int));
	for(start = 0; start < n; start++)
	{
		int top = 0;
		LhBlob *blob;
		if(!mask[start] || labels[start])
			continue;
		if(count == capacity)
		{
			capacity *= 2;
			list = realloc(list, capacity * sizeof(LhBlob));
		}
		blob = &list[count++];
		memset(blob, 0, sizeof(LhBlob));
		blob->minX = blob->minY = n;
		labels[start] = count;
		stack[top++] = start;
		while(top > 0)
		{
			int p = stack[--top], x = p % width, y = p / width, dx, dy;
			blob->area++;
			blob->sumX += x;
			blob->sumY += y;
			if(x < blob->minX) blob->minX = x;
			if(x > blob->maxX) blob->maxX = x;
			if(y < blob->minY) blob->minY = y;
			if(y > blob->maxY) blob->maxY = y;
			for(dy = -1; dy <= 1; dy++)
			{
				for(dx = -1; dx <= 1; dx++)
				{
					int nx = x + dx, ny = y + dy, q;
					if(nx < 0 || ny < 0 || nx >= width || ny >= height)
						continue;
					q = ny * width + nx;
					if(mask[q] && !labels[q])
					{
						labels[q] = count;
						stack[top++] = q;
					}
				}
			}
		}
	}
	free(stack);
	*blobs = list;
	return count;
}

static void lhSetPixel(LhImage *img, int x, int y, unsigned char r, unsigned char g, unsigned char b)
{
	unsigned char *p;
	if(x < 0 || y < 0 || x >= img->width || y >= img->height)
		return;
	p = img->rgb + 3 * ((size_t)y * img->width + x);
	p[0] = r;
	p[1] = g;
	p[2] = b;
}

/* The outline of the rectangle from (x0, y0) to (x1, y1), both corners included, clipped. */
void lhDrawRect(LhImage *img, int x0, int y0, int x1, int y1, unsigned char r, unsigned char g, unsigned char b)
{
	int i;
	for(i = x0; i <= x1; i++)
	{
		lhSetPixel(img, i, y0, r, g, b);
		lhSetPixel(img, i, y1, r, g, b);
	}
	for(i = y0; i <= y1; i++)
	{
		lhSetPixel(img, x0, i, r, g, b);
		lhSetPixel(img, x1, i, r, g, b);
	}
}
