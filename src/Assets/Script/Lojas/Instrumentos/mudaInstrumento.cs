/*
 * On click, copies this button's instrument type and name into carregaInstrumentos and picks the
 * currency: money when preco is positive, otherwise stars.
 */
using UnityEngine;

public class mudaInstrumento : MonoBehaviour
{
	//Chama objetos
	private variaveisInstrumentos componente;
	private carregaInstrumentos objeto;
	
	private void OnClick()
	{
		componente = GetComponent<variaveisInstrumentos>();
		objeto = GameObject.Find("Main Camera").GetComponent<carregaInstrumentos>();
		
		objeto.tipoInstrumento = componente.tipoInstrumento;
		objeto.instrumento = componente.nome;
		
		if(componente.preco > 0){
			objeto.tipoMoeda = "CompraDinheiro";
		} else {
			objeto.tipoMoeda = "CompraEstrelas";
		}
	}
}
