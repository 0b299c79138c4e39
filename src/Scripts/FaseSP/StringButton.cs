using UnityEngine;
 
public class StringButton : MonoBehaviour
{
	public Color Color;
	public int Key;
	public bool pressionado;	// dedo sobre o botão (OnPress do NGUI), lido pelo KeyboardControl
	public bool tocou;			// toque ainda não lido pelo KeyboardControl
	
	void OnPress (bool isDown)
	{
		pressionado = isDown;
		// Set here but never cleared here, so a press survives until its reader resets it.
		if (isDown) tocou = true;
	}
}
