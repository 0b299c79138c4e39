using UnityEngine;

public class KeyboardControl : MonoBehaviour
{																	// LE OS BOTOES DAS COLUNAS (StringButton1..3): TECLA (Key) OU TOQUE NO BOTAO
	public int controlaTutorial;									// 1 enquanto o prompt 0 do tutorial segura a musica (setado no GuitarGameplay)
	
	protected GameObject[] StringButtons;
	protected bool[] ButtonsPressed;
	protected bool[] ButtonsJustPressed;
	
	void Start ()
	{
		StringButtons = new GameObject[3];
		ButtonsPressed = new bool[3];
		ButtonsJustPressed = new bool[3];
		
		for (int i = 0; i < 3; i++)
		{
			StringButtons[i] = GameObject.Find("StringButton" + (i+1));
		}
	}
	
	void Update ()
	{
		for (int i = 0; i < 3; i++)
		{
			StringButton botao = StringButtons[i].GetComponent<StringButton>();
			KeyCode tecla = (KeyCode)botao.Key;
			
			// com o collider desligado (tutorial) a coluna não pode ser tocada
			bool ativo = StringButtons[i].collider.enabled;
			ButtonsJustPressed[i] = ativo && (Input.GetKeyDown(tecla) || botao.tocou);
			ButtonsPressed[i] = ativo && (Input.GetKey(tecla) || botao.pressionado);
			botao.tocou = false;
		}
		
		// TUTORIAL: depois do OK do prompt 0 o toque na primeira coluna volta a musica e chama o Tutorial 1
		if (controlaTutorial == 1 && ButtonsJustPressed[0])
		{
			controlaTutorial = 0;
			GetComponent<SongPlayer>().Play();
			GetComponent<GuitarGameplay>().TutorialViaBotao(1);
		}
	}
	
	// Retorna o objeto StringButton da coluna (index 0 a 2).
	public GameObject GetStringButton(int index)
	{
		return StringButtons[index];
	}
	
	// Coluna segurada.
	public bool IsButtonPressed(int index)
	{
		return ButtonsPressed[index];
	}
	
	// Coluna apertada neste frame.
	public bool WasButtonJustPressed(int index)
	{
		return ButtonsJustPressed[index];
	}
}
