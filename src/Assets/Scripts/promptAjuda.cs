/*
 * Toggles a help prompt when clicked: the VoltaLojaAjuda object removes it and disables the
 * PlanoControle collider, while any other object swaps in a new prompt under Camera and re-enables
 * that collider.
 */
using System;
using UnityEngine;

public class promptAjuda : MonoBehaviour
{
    private void OnClick()
    {
        if (name == "VoltaLojaAjuda")
        {
            DestroyImmediate(GameObject.Find("PromptAjuda"));
            if (GameObject.Find("PlanoControle"))
            {
                GameObject.Find("PlanoControle").collider.enabled = false;
            }
        }
        else
        {
            // Destroying an existing prompt first leaves only one object named PromptAjuda, so
            // later Find calls reach the new one.
            if (GameObject.Find("PromptAjuda"))
            {
                DestroyImmediate(GameObject.Find("PromptAjuda"));
            }
            if (GameObject.Find("PlanoControle"))
            {
                GameObject.Find("PlanoControle").collider.enabled = true;
            }
            GameObject prompt = Instantiate(Resources.Load("UI/PromptAjuda")) as GameObject;
            prompt.name = "PromptAjuda";
            prompt.transform.parent = GameObject.Find("Camera").transform;
            prompt.transform.localPosition = new Vector3(0f, 0f, 0f);
            // Starting near zero lets iTween grow the prompt to full size over one second.
            prompt.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
            iTween.ScaleTo(prompt, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 1));
        }
    }
}
