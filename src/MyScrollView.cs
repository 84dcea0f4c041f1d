using UnityEngine;

/// <summary>
/// Pages of the sought-objects scroll view.
/// </summary>
public class MyScrollView : MonoBehaviour {

	public int currentPage;

	public void PreviousPage () {
		if (currentPage > 0)
			currentPage--;
	}
}
