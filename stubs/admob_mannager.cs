// Stand-in for the ad service's admob_mannager: there is no ad network here, so it shows nothing and only counts what was asked.
public class admob_mannager {
	public static admob_mannager Instance = new admob_mannager();
	public int interstitialsAsked;

	public void ShowInstantiate() {
		interstitialsAsked++;
	}
}
