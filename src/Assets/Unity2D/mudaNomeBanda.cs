/*
 * Lets the player rename the band from a prompt. The input label is preloaded with the saved name;
 * a non-empty entry is saved to PlayerPrefs and shown, and the prompt shrinks away and is then
 * destroyed.
 */
using UnityEngine;

public class mudaNomeBanda : MonoBehaviour
{
    public string nomeDaBanda;
    public somaPontos objPontos;
    private GameObject prompt;

	// Use this for initialization
	void Start ()
    {
        GameObject.Find("LabelInput").GetComponent<UILabel>().text = PlayerPrefs.GetString("nomeBanda");
	}

    void OnClick()
    {
        objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
        if (GameObject.Find("LabelInput").GetComponent<UILabel>().text != string.Empty)
        {
            PlayerPrefs.SetString("nomeBanda", GameObject.Find("LabelInput").GetComponent<UILabel>().text);
            GameObject.Find("Banda").GetComponent<UILabel>().text = PlayerPrefs.GetString("nomeBanda");
            iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", "easeInBack", "oncomplete", "SetaNome", "oncompletetarget", this.gameObject));
        }
    }

    /// <summary>
    /// Runs as the tween's oncomplete callback, so the prompt is destroyed only after its closing
    /// animation ends; unused assets are then unloaded.
    /// </summary>
    void SetaNome()
    {
        DestroyImmediate(GameObject.Find("PromptPadrao"));
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
