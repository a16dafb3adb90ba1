/*
 * Sets the TextMesh's renderer sortingOrder once at start so the text layers by OrderValue.
 */
using UnityEngine;

public class SortingOrder : MonoBehaviour {

	public int OrderValue;

	void Start () {
		GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = OrderValue;
	}
}
