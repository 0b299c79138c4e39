/*
 * Holds tier and inicial, both 1 unless set on the object.
 */
using UnityEngine;

public class variavelTier : MonoBehaviour
{
	public int tier = 1;
	public int inicial = 1;
}
