/*
 * Places a UI marker on a circular minimap at the target's offset from the main camera, scaled,
 * clamped to the map edge and turned by the camera's yaw. While migaet is set, it swaps between
 * full and half alpha every 0.3 seconds, and it hides when no target is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniMapMark : MonoBehaviour {

	public Transform target;
	public bool migaet;
	private bool migaetPriv=false;
	private RectTransform imageRect;
	private Transform mainCamTransform;
	private Image img;
	private float radius;
	private Color def_color;
	private Color new_color;
	private float time_mig;
	private int faza=0;
	private float mig_interval=0.3f;
	private float scaleMiniMap=-1f;

	void Awake() {
		img = GetComponent<Image>();
		imageRect = GetComponent<RectTransform>();
		time_mig=Time.time;
		def_color=img.color;def_color.a=1f;
		new_color=img.color;new_color.a=0.5f;

	}

	void Start() {
		mainCamTransform = Camera.main.transform;
		// Half the parent width minus half the marker width keeps the clamped marker inside the
		// map's rim.
		radius = transform.parent.GetComponent<RectTransform>().rect.width/2 - imageRect.rect.width/2;
	}
	
	public void SetColor(Color newColor)
	{
		def_color=newColor;
		new_color=newColor;
		new_color.a=new_color.a*0.5f;
		img.color=def_color;
		
	}
	void LateUpdate() {
		if (target) {
			if (!img.enabled) {
				img.enabled = true;
			}
			// scaleMiniMap stays -1 until MiniMapSpriteController.inst exists, so earlier offsets
			// are mirrored.
			if (scaleMiniMap < 0) {
				if (MiniMapSpriteController.inst != null) {
					scaleMiniMap = MiniMapSpriteController.inst.ImageRect.localScale.x; 	
				}
			}     
			
			
			Vector3 v3 = (target.position - mainCamTransform.position)*scaleMiniMap;
			if (v3.magnitude > radius) {
				v3 = v3.normalized*radius;
			}
			
			
			v3 = Quaternion.Euler(0,-mainCamTransform.eulerAngles.y,0)*v3;
			
			imageRect.anchoredPosition = new Vector2(v3.x, v3.z);

			// Resetting to def_color on each toggle leaves the marker opaque once migaet turns
			// off.
			if (migaet != migaetPriv) {
				migaetPriv = migaet;
				img.color=def_color;
			}

			if (migaet) {

				if (Time.time > time_mig + mig_interval) {
					time_mig=Time.time;
					if (faza==0) {
						img.color=def_color;
						faza=1;
					}
					else {
						img.color=new_color;
						faza=0;
					}	
				}


			}

		} else {
			if (img.enabled) {
				img.enabled = false;
			}

		}	
	}
}
