/*
 * AccOpt8Com: a stand-in for the host accounting system's library AccOpt8Com, written for this
 * project from its callers (the DllImports of 002_AccOpt8DAL/src/OPT8ADX_DAL.cs and the Gengo_*
 * constants of OPT8OPT_DAL.cs). The date forms below are its own.
 * Mono resolves DllImport("AccOpt8Com.dll") to libAccOpt8Com.so beside the calling assembly.
 * ADXLANInfo, ADXDataWalk and ADXCurInfo are left out: Mono cannot marshal their structs.
 *
 * Build: cc -shared -fPIC -O2 -o libAccOpt8Com.so AccOpt8Com.c
 */
#include <stdio.h>
#include <string.h>

/* 元号: 初日 (YYYYMMDD), 略字, 名称。番号は 1 (明治) から 5 (令和)。 */
static const struct { long long start; const char *letter; const char *name; } eras[] = {
	{ 18680101, "M", "明治" },
	{ 19120730, "T", "大正" },
	{ 19261225, "S", "昭和" },
	{ 19890108, "H", "平成" },
	{ 20190501, "R", "令和" },
};
#define ERA_COUNT ((int)(sizeof(eras) / sizeof(eras[0])))

int ADXCreate(void)
{
	return 0;
}

int ADXRelease(void)
{
	return 0;
}

int ADXGetGengoCre(int nSrvNo)
{
	(void)nSrvNo;
	return 0;
}

int ADXGetGengoRel(void)
{
	return 0;
}

/* 西暦 YYYYMMDD が 1868/01/01 から 9999/12/31 までの暦日か */
static int IsSeireki(long long w)
{
	static const int days[] = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
	int y, m, d, last;

	if (w < eras[0].start || w > 99991231)
		return 0;
	y = (int)(w / 10000);
	m = (int)(w / 100 % 100);
	d = (int)(w % 100);
	if (m < 1 || m > 12)
		return 0;
	last = days[m - 1];
	if (m == 2 && ((y % 4 == 0 && y % 100 != 0) || y % 400 == 0))
		last = 29;
	return d >= 1 && d <= last;
}

/* 和暦番号 GYYMMDD → 西暦 YYYYMMDD。その元号の初日から次の元号の前日までに限る */
static int WarekiToSeireki(long long e, long long *w)
{
	int g, yy;

	if (e < 0 || e / 1000000 < 1 || e / 1000000 > ERA_COUNT)
		return -1;
	g = (int)(e / 1000000) - 1;
	yy = (int)(e / 10000 % 100);
	if (yy < 1)
		return -1;
	*w = (eras[g].start / 10000 + yy - 1) * 10000 + e % 10000;
	if (!IsSeireki(*w) || *w < eras[g].start || (g + 1 < ERA_COUNT && *w >= eras[g + 1].start))
		return -1;
	return 0;
}

/* nType は OPT8OPT_DAL.Gengo_*。0 は nDate に和暦番号、他は西暦番号を受ける。
   番号の結果は nDate に、文字の結果は szDate に (UTF-8) 書く。 */
int ADXGetGengo(int nType, long long *nDate, char *szDate)
{
	long long w = *nDate;
	int g, yy, y, m, d;

	if (nType == 0) {
		if (WarekiToSeireki(w, &w) != 0)
			return -1;
		*nDate = w;
		return 0;
	}
	if (nType < 1 || nType > 7 || !IsSeireki(w))
		return -1;
	for (g = ERA_COUNT - 1; eras[g].start > w; g--)
		;
	y = (int)(w / 10000);
	m = (int)(w / 100 % 100);
	d = (int)(w % 100);
	yy = y - (int)(eras[g].start / 10000) + 1;
	switch (nType) {
	case 1:
		if (yy > 99)
			return -1;
		*nDate = (g + 1) * 1000000LL + yy * 10000LL + w % 10000;
		break;
	case 2:
		sprintf(szDate, "%04d/%02d/%02d", y, m, d);
		break;
	case 3:
		sprintf(szDate, "%s%02d/%02d/%02d", eras[g].letter, yy, m, d);
		break;
	case 4:
		sprintf(szDate, "%04d年%02d月%02d日", y, m, d);
		break;
	case 5:
		sprintf(szDate, "%s%02d年%02d月%02d日", eras[g].name, yy, m, d);
		break;
	case 6:
		*nDate = g + 1;
		break;
	case 7:
		strcpy(szDate, eras[g].name);
		break;
	}
	return 0;
}
