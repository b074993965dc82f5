/*
 * Button that opens the Tapjoy offer wall. It hides itself where Tapjoy is unsupported. Where a
 * view-closed event exists, it shows a loading overlay until the wall closes. Earned points are
 * checked whenever the app resumes.
 */
using UnityEngine;
using Utils;

public class TapjoyOfferwallButton : MenuElement {

	public TapjoyOfferwallButton() {}
	
	public override void Start() {
		base.Start();
        if (!Tapjoy.IsSupported()) {
            GameObjectUtils.SetForceInactive(gameObject, true);
        }
	}
	
	private void OnClick() {
        if (Tapjoy.SupportsViewCloseEvent()) {
            // The overlay is shown only when the close event can remove it again. Otherwise it
            // would stay up.
            Tapjoy.viewClosedEvent += OnViewClosedEvent;
            uiController.ShowLoadingOverlay();
        }
		Tapjoy.ShowOffers();
	}

    private void OnViewClosedEvent() {
        Tapjoy.viewClosedEvent -= OnViewClosedEvent;
        uiController.HideLoadingOverlay();
    }
	
	/// <summary>
	/// Detaches the close handler if the button goes away while the wall is open.
	/// </summary>
	private void OnDisable() {
		Tapjoy.viewClosedEvent -= OnViewClosedEvent;
	}
	
	private void OnApplicationPause(bool pause) {
        // Runs only on resume, when the app was paused and is unpaused.
        if ( ! pause) {
            Tapjoy.CheckTappointsEarned();
        }
	}
}
