using UnityEngine;

/// <summary>
/// Holds whether the banner may show; ButtonDressup turns it off.
/// </summary>
public class FullScreen : MonoBehaviour {

	public bool EnableBanner = true;
}
