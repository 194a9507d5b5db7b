// Stand-in for the Tnk ad plug-in (TnkAd, com.tnkfactory.ad), an ad service that is not served
// here: the user name and point query do nothing.
namespace TnkAd {

	public class Plugin {
		public static readonly Plugin Instance = new Plugin();

		public void setUserName(string userName) {
		}

		public void queryPoint(string handlerName) {
		}
	}
}

namespace com.tnkfactory.ad {
}
