using System;
using System.Windows.Forms;

namespace ImageShackUpload {
	public static class GlobalData {
		/// <summary>
		/// Swallows only exceptions whose message mentions a thread abort, in any letter case;
		/// every other exception is rethrown.
		/// </summary>
		public static void ExeptionIgnoreProxy(Exception ex) {
			if(ex.Message.ToLower().Contains("thread was being aborted"))
				return;
			throw ex;
		}
	}
}
