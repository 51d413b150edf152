// A plain stand-in for the engine's ad service (UnityEngine.Advertisements), not the service: always supported,
// ready once initialised; an ad that is shown stays up until the next frame, then ends as watched to the end.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		static bool initialized;
		static ShowOptions showing;

		public static bool isSupported => true;
		public static void Initialize(string gameId, bool testMode) => initialized = true;
		public static bool IsReady() => initialized;
		public static void Show(string placementId, ShowOptions options) => showing = options;

		internal static void endShow() {
			var ended = showing;
			showing = null;
			ended?.resultCallback(ShowResult.Finished);
		}
	}
}
