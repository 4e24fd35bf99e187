/*
 * Image loading, gray levels, thresholds, labelling and marking shared by the two native count
 * libraries, LhStandardCount and lhDifferentialCount.
 */
#ifndef LH_IMAGE_H
#define LH_IMAGE_H

#define LH_EXPORT __attribute__((visibility("default")))

/* An image held as red, green, blue bytes a pixel, rows from top to bottom. */
typedef struct
{
	int width;
	int height;
	unsigned char *rgb;
} LhImage;

/* One 8-connected piece of a mask: its area, bounding box and the sums of its pixels' places. */
typedef struct
{
	int area;
	int minX, minY, maxX, maxY;
	double sumX, sumY;
} LhBlob;

int lhImageLoad(LhImage *img, const char *path);
int lhImageCopy(LhImage *dst, const LhImage *src);
void lhImageFree(LhImage *img);
int lhImageFillBGR(const LhImage *img, unsigned char *buffer);
unsigned char *lhImageGray(const LhImage *img);
void lhHistogram(const unsigned char *gray, int n, int hist[256]);
int lhOtsuThreshold(const int hist[256]);
int lhLabel(const unsigned char *mask, int width, int height, int *labels, LhBlob **blobs);
void lhDrawRect(LhImage *img, int x0, int y0, int x1, int y1, unsigned char r, unsigned char g, unsigned char b);

#endif
