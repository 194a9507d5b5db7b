// Stand-in for the IGAWorks analytics and coupon plug-in (IgaworksUnityAOS), a service that is
// not served here. The session calls do nothing; the coupon dialog prints that it opened. The
// coupon delegates are called only by the coupon server, so here only by a test.
using System;

namespace IgaworksUnityAOS {

	public static class IgaworksUnityPluginAOS {
		public delegate void SendCouponSucceed(string msg, int itemKey, string itemName, long quantity);
		public delegate void SendCouponFailed(string msg);

		public static SendCouponSucceed OnSendCouponSucceed;
		public static SendCouponFailed OnSendCouponFailed;

		public static void InitPlugin() {
		}

		public static class Common {
			public static void startApplication() {
			}

			public static void startSession() {
			}

			public static void endSession() {
			}

			public static void setUserId(string userId) {
			}
		}

		public static class Adpopcorn {
			public static void setClientRewardEventListener() {
			}

			public static void setAdpopcornOfferwallEventListener() {
			}
		}

		public static class Coupon {
			public static void showCouponDialog(bool isCustomDialog) { Console.WriteLine("coupon: dialog opened"); }
		}
	}
}
