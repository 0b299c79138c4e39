using UnityEngine;
 
public class StringButton : MonoBehaviour
{
	public Color Color;
	public int Key;
}
