/*
 * Holds one cell's X, Y; a click sends them to the AndroidGameControl on the object named
 * GameControl, which moves the selection.
 */
using UnityEngine;

public class CellUI : MonoBehaviour
{

	public int X;
	public int Y;

	
	private bool isHovering;

	private AndroidGameControl gc;

	void Awake()
	{

	}

	void Start()
	{
		gc = GameObject.Find("GameControl").GetComponent<AndroidGameControl>();
		if (gc == null)
		{
			Debug.Log("Could not find GameControl", this);
		}
	}

	void Update()
	{

		if (isHovering && Input.inputString != string.Empty)
		{

		}
	}

	void OnHover(bool _isHovering)
	{
		isHovering = _isHovering;
	}

	void OnClick()
	{
		
		
			gc.CellSelected(X, Y);
		
	}
}
