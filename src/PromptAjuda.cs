using System;
using UnityEngine;

public class promptAjuda : MonoBehaviour
{
    private void OnClick()
    {
        if (base.name == "VoltaLojaAjuda")
        {
            UnityEngine.Object.DestroyImmediate(GameObject.Find("PromptAjuda"));
            if (GameObject.Find("PlanoControle"))
            {
                GameObject.Find("PlanoControle").collider.enabled = false;
            }
        }
        else
        {
            if (GameObject.Find("PromptAjuda"))
            {
                UnityEngine.Object.DestroyImmediate(GameObject.Find("PromptAjuda"));
            }
            if (GameObject.Find("PlanoControle"))
            {
                GameObject.Find("PlanoControle").collider.enabled = true;
            }
            GameObject original = UnityEngine.Object.Instantiate(Resources.Load("UI/PromptAjuda")) as GameObject;
            original.name = "PromptAjuda";
            original.transform.parent = GameObject.Find("Camera").transform;
            original.transform.localPosition = new Vector3(0f, 0f, 0f);
            original.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
            iTween.ScaleTo(original, iTween.Hash(new object[] { "scale", new Vector3(1f, 1f, 1f), "time", 1 }));
        }
    }
}
