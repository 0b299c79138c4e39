using UnityEngine;

// Gira a guitarra na vitrine; quem usa a guitarra como miniatura desliga pelo enabled
public class giraGuitarras : MonoBehaviour {
	
	void Update () {
		transform.Rotate(Vector3.up * Time.deltaTime * 20);
	}
}
