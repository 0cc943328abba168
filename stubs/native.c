/* Stand-in for the iOS native side of TestingSDK ("__Internal"): each function prints its call.
 * The build compiles it into lib__Internal.so beside the program. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stdio.h>

static void say(const char *call)
{
	printf("native: %s\n", call);
	fflush(stdout);
}

void savePhoto(void) { say("savePhoto"); }
void showAlertLeadbolt(void) { say("showAlertLeadbolt"); }
void showInterstitialLeadbolt(void) { say("showInterstitialLeadbolt"); }
void showDialog(const char *data) { printf("native: showDialog %s\n", data); fflush(stdout); }
void HUDLeyer(void) { say("HUDLeyer"); }
void dismissHUD(void) { say("dismissHUD"); }

/* Whether a network interface other than loopback is up; an int, as .NET reads the C# bool. */
int IsInternetConnected(void)
{
	struct ifaddrs *list, *i;
	int up = 0;
	say("IsInternetConnected");
	if (getifaddrs(&list) != 0) return 0;
	for (i = list; i; i = i->ifa_next)
		if ((i->ifa_flags & IFF_UP) && !(i->ifa_flags & IFF_LOOPBACK)) up = 1;
	freeifaddrs(list);
	return up;
}
