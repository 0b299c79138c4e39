using UnityEngine;

public class dicasLoading : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// The integer maximum of Random.Range is exclusive, so keys run "dica1" to "dica14".
		GetComponent<carregaTexto> ().TextoDinamico ("dica" + Random.Range (1, 15));
	}
}
