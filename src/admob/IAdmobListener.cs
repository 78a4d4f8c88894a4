/*
 * Contract for receiving ad events as ad type, event name and parameter string.
 */
namespace admob
{
	/**
	 * Adevntハンドラ
	 */
	interface IAdmobListener
	{
		void onAdmobEvent(string adtype, string eventName, string paramString);
	}
}
