// Small builders for the menu scene: named UI objects, texts, images, buttons and placeholder art.
using UnityEngine;
using UnityEngine.UI;

public static partial class MenuScene
{
	/// <summary>A named UI object (RectTransform) under parent; inactive when active is false.</summary>
	static GameObject UI(string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		if (parent != null)
			go.transform.SetParent(parent);
		if (!active)
			go.SetActive(false);
		return go;
	}

	static RectTransform Size(GameObject go, float w, float h)
	{
		RectTransform rt = go.GetComponent<RectTransform>();
		rt.sizeDelta = new Vector2(w, h);
		return rt;
	}

	/// <summary>Stretches go over its parent (anchors 0..1, no offsets).</summary>
	static RectTransform Stretch(GameObject go)
	{
		RectTransform rt = go.GetComponent<RectTransform>();
		rt.anchorMin = new Vector2(0, 0);
		rt.anchorMax = new Vector2(1, 1);
		rt.sizeDelta = new Vector2(0, 0);
		rt.anchoredPosition = new Vector2(0, 0);
		return rt;
	}

	static Text Txt(string name, Transform parent, string text = "", bool active = true)
	{
		Text t = UI(name, parent, active).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Image Img(string name, Transform parent, Sprite sprite = null, bool active = true)
	{
		Image i = UI(name, parent, active).AddComponent<Image>();
		i.sprite = sprite;
		return i;
	}

	/// <summary>An image that fills from 0 to 1 (bars).</summary>
	static Image Bar(string name, Transform parent, float fill = 0f)
	{
		Image i = Img(name, parent, S(name));
		i.fillAmount = fill;
		return i;
	}

	/// <summary>A button with an image and, when label is given, a child Text named name + "Text".</summary>
	static Button Btn(string name, Transform parent, string label = null, bool active = true)
	{
		GameObject go = UI(name, parent, active);
		go.AddComponent<Image>().sprite = S(name);
		Button b = go.AddComponent<Button>();
		if (label != null)
			Txt(name + "Text", go.transform, label);
		return b;
	}

	static Sprite S(string name)
	{
		return new Sprite(name);
	}

	static Sprite[] Sprites(string prefix, int count)
	{
		Sprite[] s = new Sprite[count];
		for (int i = 0; i < count; i++)
			s[i] = S(prefix + i);
		return s;
	}

	static Text[] Texts(string prefix, Transform parent, int count, string text = "")
	{
		Text[] t = new Text[count];
		for (int i = 0; i < count; i++)
			t[i] = Txt(prefix + i, parent, text);
		return t;
	}

	static Image[] Imgs(string prefix, Transform parent, int count)
	{
		Image[] im = new Image[count];
		for (int i = 0; i < count; i++)
			im[i] = Img(prefix + i, parent);
		return im;
	}

	static Animator AnimatorOn(GameObject go)
	{
		return go.AddComponent<Animator>();
	}

	/// <summary>A 3D model prefab root with the two mesh children (face, equipment) the code reads.</summary>
	static GameObject Model(string name)
	{
		GameObject go = new GameObject(name);
		GameObject face = new GameObject(name + "Face");
		face.transform.SetParent(go.transform);
		face.AddComponent<SkinnedMeshRenderer>();
		GameObject equip = new GameObject(name + "Equip");
		equip.transform.SetParent(go.transform);
		equip.AddComponent<SkinnedMeshRenderer>();
		Host.MarkPrefab(go);
		return go;
	}
}
