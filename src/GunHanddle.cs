using UnityEngine;

/// <summary>
/// The player's weapon handling: Guns[0] is the gun chosen in the garage and fires on the fire
/// button; Zoom() toggles the scope and ZoomAdjust(step) moves the zoom within 0 to maxZoom while
/// scoped.
/// </summary>
public class GunHanddle : MonoBehaviour
{
	public Gun[] Guns;
	public bool isScoped;
	public int zoom;
	public int maxZoom = 4;

	public void Shoot ()
	{
		Guns [0].Shoot ();
	}

	public void Zoom ()
	{
		isScoped = !isScoped;
		zoom = 0;
		Debug.Log (isScoped ? "Scope in" : "Scope out");
	}

	public void ZoomAdjust (int step)
	{
		if (!isScoped)
			return;
		zoom = Mathf.Clamp (zoom + step, 0, maxZoom);
		Debug.Log ("Zoom " + zoom);
	}
}
