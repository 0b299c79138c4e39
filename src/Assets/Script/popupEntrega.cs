using UnityEngine;

public class popupEntrega : MonoBehaviour {
	
	public int posicao;
	
	// o verificaEntregas já pôs o popup em cima da tela; desce para a sua posição na pilha
	void Start()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, -60 - (posicao - 1) * 90, -300), "time", 0.5f, "islocal", true, "easetype", "easeOutBack"));
		Invoke("Sai", 3f);
	}
	
	void Sai()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 200, -300), "time", 0.5f, "islocal", true, "oncomplete", "Destroi"));
	}
	
	void Destroi()
	{
		Destroy(gameObject);
	}
}
