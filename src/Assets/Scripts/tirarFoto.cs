/*
 * Takes a screenshot of the zoomed guitar. A click swaps the buttons for the logo, and when the
 * shrink animation ends the screen is captured to a randomly numbered PNG. The image is saved to
 * the Android gallery and the buttons come back.
 */
using UnityEngine;
using System.Collections;

public class tirarFoto : MonoBehaviour
{
    int nome, controle;
    
    void Start()
    {
        transform.localScale = Vector3.zero;
    }
    
    void OnClick()
    {
        // controle blocks further clicks until imagePickerChoseImageEvent restores the buttons and
        // sets it back to 0.
        if (controle == 0)
        {
            iTween.ScaleTo(GameObject.Find("Logo"), iTween.Hash("scale", new Vector3(213, 186, 1), "time", 0.5f));
            iTween.ScaleTo(GameObject.Find("Zoom"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.3f));
            iTween.ScaleTo(GameObject.Find("Face"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.3f));
            iTween.ScaleTo(GameObject.Find("TiraFoto"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.3f, "oncomplete", "VoltaFoto", "oncompletetarget", gameObject));
            controle = 1;
        }
    }

    void VoltaFoto()
    {
        // Random.Range with ints gives 0 to 89999. Any old file with that number is deleted first
        // so SalvaFoto's wait loop cannot pick up a stale image.
        nome = Random.Range(0, 90000);
        System.IO.File.Delete(Application.persistentDataPath + "/" + nome + ".png");
        Application.CaptureScreenshot(nome + ".png");
        StartCoroutine(SalvaFoto());
    }

    // a foto fica pronta depois que o quadro é desenhado: salva na galeria e devolve os botoes
    IEnumerator SalvaFoto()
    {
        string foto = Application.persistentDataPath + "/" + nome + ".png";
        while (!System.IO.File.Exists(foto)) yield return null;
        EtceteraAndroid.saveImageToGallery(foto, "Rock Life");
        imagePickerChoseImageEvent(foto);
    }
    void imagePickerChoseImageEvent(string foto)
    {
        iTween.ScaleTo(GameObject.Find("Logo"), iTween.Hash("scale", new Vector3 (0, 0, 0), "time", 0.3f ));
        iTween.ScaleTo(GameObject.Find("Zoom"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f));
        iTween.ScaleTo(GameObject.Find("TiraFoto"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f));
        iTween.ScaleTo(GameObject.Find("Face"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f));
        controle = 0;
    }
}
