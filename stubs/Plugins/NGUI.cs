// Replacement for NGUI (Tasharen's UI kit, outside code): a small working copy of the members the game scripts use.
// Widgets keep their text, sprite name, texture and colour; UIButton follows its collider; UIGrid lays its children out;
// UICenterOnChild is the project's customised copy (clicado / objeto / closest; once centred, on a later frame, the child gets "OnSlide").
// A touch is the host sending "OnPress"(true), "OnPress"(false) and "OnClick" to the object under it (Host.Click).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UISlicedSprite : UISprite
{
}

public class UITexture : UIWidget
{
	[SerializeField] Material mMat;

	public Material material
	{
		get { if (mMat == null) mMat = new Material(Shader.Find("Unlit/Transparent Colored")); return mMat; }
		set { mMat = value; }
	}

	public Texture mainTexture
	{
		get { return material.mainTexture; }
		set { material.mainTexture = value; }
	}
}

public class UIButton : MonoBehaviour
{
	// NGUI: a button is enabled when its collider is
	public bool isEnabled
	{
		get { Collider col = collider; return col != null && col.enabled; }
		set { Collider col = collider; if (col != null) col.enabled = value; }
	}
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted = false;
	public bool hideInactive = true;

	void Start () { Reposition(); }

	// lays the children out cell by cell, keeping each one's depth (z)
	public void Reposition ()
	{
		List<Transform> filhos = new List<Transform>();
		foreach (Transform t in transform)
			if (t != null && (!hideInactive || t.gameObject.activeSelf)) filhos.Add(t);
		if (sorted) filhos.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		int x = 0, y = 0;
		foreach (Transform t in filhos)
		{
			float depth = t.localPosition.z;
			t.localPosition = (arrangement == Arrangement.Horizontal) ?
				new Vector3(cellWidth * x, -cellHeight * y, depth) :
				new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

public class UIDraggablePanel : MonoBehaviour
{
}

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;
}

// The project's customised UICenterOnChild: a click centres on `objeto` (clicado == 1), a caller's new `closest` on that
// child (passaTier), a drag's end on the nearest child; once the spring settles, on a later frame, the child gets "OnSlide"
public class UICenterOnChild : MonoBehaviour
{
	public int clicado;
	public Transform objeto;
	public Transform closest;
	Transform centrado;

	public void Recenter ()
	{
		if (clicado == 1 && objeto != null)
		{
			closest = objeto;
			clicado = 0;
			objeto = null;
		}
		else if (closest == null || closest == centrado)
		{
			closest = MaisPerto();
			if (closest == null) return;
		}

		Centraliza(Centro());
		centrado = closest;
		StartCoroutine(Assenta(closest));
	}

	IEnumerator Assenta (Transform alvo)
	{
		yield return null;
		if (alvo != null) alvo.SendMessage("OnSlide", SendMessageOptions.DontRequireReceiver);
	}

	Transform MaisPerto ()
	{
		Vector3 centro = Centro();
		float min = float.MaxValue;
		Transform maisPerto = null;
		foreach (Transform t in transform)
		{
			if (t == null) continue;
			float d = (t.position - centro).sqrMagnitude;
			if (d < min) { min = d; maisPerto = t; }
		}
		return maisPerto;
	}

	// the panel's centre: the draggable panel above the grid, else its parent
	Vector3 Centro ()
	{
		for (Transform t = transform.parent; t != null; t = t.parent)
			if (t.GetComponent<UIDraggablePanel>() != null) return t.position;
		return transform.parent != null ? transform.parent.position : Vector3.zero;
	}

	// moves the grid so that `closest` stands at the centre (x and y)
	void Centraliza (Vector3 centro)
	{
		Vector3 offset = centro - closest.position;
		offset.z = 0f;
		transform.position = transform.position + offset;
	}
}

public static class NGUITools
{
	// instantiates the prefab under the parent, at its origin, in its layer
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	// plays the clip once through an AudioSource on the listener's object (the main camera), as NGUI does
	public static AudioSource PlaySound (AudioClip clip, float volume, float pitch)
	{
		if (clip == null || volume <= 0.01f) return null;
		Camera cam = Camera.main;
		if (cam == null) return null;
		AudioSource source = cam.audio;
		if (source == null) source = cam.gameObject.AddComponent<AudioSource>();
		source.pitch = pitch;
		source.PlayOneShot(clip, volume);
		return source;
	}
}
