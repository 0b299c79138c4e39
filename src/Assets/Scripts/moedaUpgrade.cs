/*
 * Clicking stores this button's currency choice on the camera's carregaUpgrades.
 */
using UnityEngine;

public class moedaUpgrade : MonoBehaviour {

    public string tipoMoeda;

    private void OnClick()
    {
        GameObject.Find("Main Camera").GetComponent<carregaUpgrades>().tipoMoeda = tipoMoeda;
    }

}
