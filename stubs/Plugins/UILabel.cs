// Stand-in for NGUI's UILabel: a text on the UI; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
