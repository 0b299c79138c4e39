/*
 * Copies this object's UILabel text into textoInicial 0.1 seconds after Start, through a coroutine
 * started by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class validaNome :  MonoBehaviour
{
		public string textoInicial;

		void Start ()
		{
				StartCoroutine("guardaNome");
		}


		IEnumerator guardaNome ()
		{
				yield return new WaitForSeconds (.1f);
				textoInicial = GetComponent<UILabel> ().text;

		}

}
