/*
 * On the disallowed-guitar notice, "IrMinhaBanda" loads the guitar shop through the loading
 * screen; any other button closes the notice.
 */
using UnityEngine;

public class guitaNaoPermitida : MonoBehaviour 
{
	
	void OnClick() 
	{
		if (name == "IrMinhaBanda") 
		{
			GameObject.Find("ObjTelaLoading").GetComponent<telaLoading> ().qualFase = "LojaGuitarras";
			GameObject.Find("ObjTelaLoading").GetComponent<telaLoading> ().StartCoroutine ("carregaLoading");
		} 
		else 
		{
			DestroyImmediate (GameObject.Find ("GuitaNaoPermitida"));
		}

	}
}
