/* Stand-in for the iOS Game Center plugin: the three "__Internal" functions GameCenter.cs imports.
   It keeps the submitted distances in memory and prints what Game Center would show. */
#include <stdio.h>
#include <stdlib.h>

#define SHOWN 5

static long long distances[1024];
static int count = 0;

static int descending(const void *a, const void *b)
{
	long long x = *(const long long *)a, y = *(const long long *)b;
	return (x < y) - (x > y);
}

void _InitGameCenter(void)
{
	printf("gamecenter: signed in as Player\n");
	fflush(stdout);
}

void _ShowLeaderBoard(void)
{
	int i;
	qsort(distances, count, sizeof(distances[0]), descending);
	printf("gamecenter: leaderboard Distance:");
	for (i = 0; i < count && i < SHOWN; i++)
		printf(" %lld", distances[i]);
	printf(count == 0 ? " (empty)\n" : "\n");
	fflush(stdout);
}

void _SubmitDistance(long long distance)
{
	if (count < (int)(sizeof(distances) / sizeof(distances[0])))
		distances[count++] = distance;
	printf("gamecenter: submitted distance %lld\n", distance);
	fflush(stdout);
}
