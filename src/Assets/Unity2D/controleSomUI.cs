/*
 * Keeps this component alive across scene loads; cont starts at 1.
 */
using UnityEngine;

public class controleSomUI : MonoBehaviour
{

		public int cont = 1;

		void Awake ()
		{
				DontDestroyOnLoad (this);
		}
}
