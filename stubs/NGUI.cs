// Stand-in for the NGUI widgets that the screens use: labels and a grid, with nothing drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;

	public bool isDirty;

	public void SetDirty()
	{
		isDirty = true;
	}
}

public class UIGrid : MonoBehaviour
{
	public bool repositionNow;
}
