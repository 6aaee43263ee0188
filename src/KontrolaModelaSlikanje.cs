/*
 * Poses a 3D avatar by touch. A first finger that lands on the object named "3DModelKol" drags
 * Avatar, and a second finger then scales AvatarDete and rotates Avatar by the pinch. OnEnable and
 * Start hide a scene object and the shadow, enable the collider and set the animator parameter.
 * OnDisable undoes these and calls ResetujModel to restore the stored pose. Every gesture is
 * skipped while SlikanjeSaKameru.klinkuoNaDugme is true.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class KontrolaModelaSlikanje : MonoBehaviour
{
	public Transform Avatar;
	public Transform AvatarDete;
	private string rez;
	private Vector3 PozicijaPrviTouch;
	private Vector3 PozicijaDrugiTouch;
	private Vector3 PocetnaPozicijaAvatara;
	private float PocetnoRastojanje;
	private float pocetnaDuzina;
	private float pocetnaVisina;
	private float PocetnaRotacija;
	private float PocetniUgao;
	private float PocetniScale = 2f;
	private bool JedanDole;
	private bool DvaDole;
	private bool poceoPomeranje;

	public Animator avatarAnimator;

	public GameObject modelCollider;

	public KontrolaAnimacija kontrolaAnimacija;

	private Vector3 pocetnaPozAvatara;

	private bool musiceAktivne;

	private GameObject musice;

	private GameObject senka;

	private bool test;

	public Camera MainKamera;

	/// <summary>
	/// Unity calls this after the first OnEnable, so in the first session the object is found and
	/// hidden here. The local position saved here is what ResetujModel restores.
	/// </summary>
	private void Start()
	{
		if (GameObject.Find("MusiceRotTusiranjeScena") != null)
		{
			musice = GameObject.Find("MusiceRotTusiranjeScena");
			musice.SetActive(false);
			musiceAktivne = true;
		}
		pocetnaPozAvatara = Avatar.localPosition;
		PocetnaRotacija = Avatar.rotation.eulerAngles.x;
	}

	private void OnEnable()
	{
		// Start runs only once, so a later posing session hides the object found then here.
		if (musice != null)
		{
			musice.SetActive(false);
			musiceAktivne = true;
		}
		if (GameObject.Find("SenkaIspodModela") != null)
		{
			senka = GameObject.Find("SenkaIspodModela");
			senka.SetActive(false);
		}
		modelCollider.SetActive(true);
		kontrolaAnimacija.ZaustaviCekanje(1);
		kontrolaAnimacija.UgasiSlushanje();
		avatarAnimator.SetInteger("BrojAnimacije", 53);
	}

	private void OnDisable()
	{
		OtkociModel();
		kontrolaAnimacija.PustiIdle("kamera");
		modelCollider.SetActive(false);
		ResetujModel();
		if (musiceAktivne)
		{
			musice.SetActive(true);
		}
		musiceAktivne = false;
		if (senka != null)
		{
			senka.SetActive(true);
		}
	}

	/// <summary>
	/// Disabling the Animator halts playback, which freezes the avatar in its current pose.
	/// </summary>
	public void ZakociModel()
	{
		avatarAnimator.enabled = false;
		Debug.Log("zakoci animaciju");
	}

	public void OtkociModel()
	{
		avatarAnimator.enabled = true;
		avatarAnimator.SetInteger("BrojAnimacije", 53);
		Debug.Log("otkoci animaciju");
	}

	public void ResetujModel()
	{
		Debug.Log("vrati pocetnu poziciju i scale modela");
		Avatar.localRotation = Quaternion.Euler(0f, 0f, 0f);
		Avatar.localPosition = pocetnaPozAvatara;
		AvatarDete.localScale = new Vector3(1f, 1f, 1f);
	}

	/// <summary>
	/// This is the camera-to-model depth along z, used as the z for ScreenToWorldPoint so touches
	/// land on the model's plane. For example, a camera at z -10 and a model at z 0 give 10.
	/// </summary>
	private float VratiDaljinuModela()
	{
		return -(Camera.main.transform.position.z - AvatarDete.position.z);
	}

	private void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began && !SlikanjeSaKameru.klinkuoNaDugme)
			{
				if (i == 0)
				{
					// rez holds what the first touch hit. Both the second-finger branch and the
					// drag depend on it.
					rez = RaycastFunct(Input.mousePosition);
					if (rez == "3DModelKol")
					{
						Debug.Log("PrviDole");
						PozicijaPrviTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, VratiDaljinuModela()));
						Debug.Log("poztouch: " + PozicijaPrviTouch);
						PocetnaPozicijaAvatara = Avatar.position;
						Debug.Log("poz: " + Avatar.position);
						PocetniScale = AvatarDete.localScale.x;
						JedanDole = true;
						poceoPomeranje = true;
					}
				}
				else if (i == 1 && rez == "3DModelKol")
				{
					// A second finger counts only if the first one hit the model. It snapshots the
					// finger gap, the gap's angle, and the current scale and rotation as the pinch
					// baseline.
					Debug.Log("DrugiDole");
					PozicijaDrugiTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, VratiDaljinuModela()));
					pocetnaDuzina = PozicijaDrugiTouch.x - PozicijaPrviTouch.x;
					pocetnaVisina = PozicijaDrugiTouch.y - PozicijaPrviTouch.y;
					PocetniUgao = Mathf.Atan2(pocetnaVisina, pocetnaDuzina) * 180f / (float)Math.PI;
					PocetnoRastojanje = Vector3.Distance(PozicijaPrviTouch, PozicijaDrugiTouch);
					PocetniScale = AvatarDete.localScale.x;
					PocetnaRotacija = Avatar.rotation.eulerAngles.x;
					JedanDole = false;
					DvaDole = true;
				}
			}
		}
		// With no fingers down every gesture ends and rez clears, so the next touch must hit the
		// model again.
		if (Input.touchCount == 0)
		{
			PocetniScale = AvatarDete.localScale.x;
			JedanDole = false;
			DvaDole = false;
			poceoPomeranje = false;
			rez = string.Empty;
		}
		else if (Input.touchCount == 1)
		{
			// After one of two fingers lifts, the drag resumes, still measured from the first
			// finger's original anchor.
			JedanDole = true;
			DvaDole = false;
		}
		if (JedanDole && poceoPomeranje && !SlikanjeSaKameru.klinkuoNaDugme)
		{
			Avatar.position = PocetnaPozicijaAvatara + (Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, VratiDaljinuModela())) - PozicijaPrviTouch);
		}
		else
		{
			if (!DvaDole || SlikanjeSaKameru.klinkuoNaDugme)
			{
				return;
			}
			float rastojanje = Vector3.Distance(Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, VratiDaljinuModela())), Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, VratiDaljinuModela())));
			// Scale follows the ratio of finger gaps. A start scale of 1, a start gap of 2 and a
			// current gap of 3 give 1.5; a gap of 6 would give 3, clamped to 2.5.
			float velicina = rastojanje * PocetniScale / PocetnoRastojanje;
			velicina = Mathf.Clamp(velicina, 0.6f, 2.5f);
			AvatarDete.localScale = new Vector3(velicina, velicina, velicina);
			Vector3 prviTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, VratiDaljinuModela()));
			Vector3 drugiTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, VratiDaljinuModela()));
			Avatar.position = PocetnaPozicijaAvatara + (prviTouch - PozicijaPrviTouch);
			float duzina = drugiTouch.x - prviTouch.x;
			float visina = drugiTouch.y - prviTouch.y;
			float ugao = Mathf.Atan2(visina, duzina) * 180f / (float)Math.PI;
			// The change in the finger line's angle is added to the starting x rotation. A line
			// that started at 0° and is now at 90° adds 90° about x, leaving y and z as they are.
			Avatar.rotation = Quaternion.Euler(PocetnaRotacija + (ugao - PocetniUgao), Avatar.rotation.eulerAngles.y, Avatar.rotation.eulerAngles.z);
		}
	}

	/// <summary>
	/// Returns the name of the collider hit within 30 units, or an empty string on a miss or while
	/// Komunikacija.Chartboost is true.
	/// </summary>
	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hitInfo;
		if (Physics.Raycast(MainKamera.ScreenPointToRay(tach + Vector3.forward * 14.71f), out hitInfo, 30f) && !Komunikacija.Chartboost)
		{
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
}
