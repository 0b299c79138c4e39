/*
 * Defines a coroutine that only waits three seconds per loop, forever.
 */
using UnityEngine;
using System.Collections;

public class cancelaNotificacoes : MonoBehaviour {
		
		IEnumerator Verifica () {
		
			while (true){
				yield return new WaitForSeconds(3.0f);
			}
			
		}
		
}
