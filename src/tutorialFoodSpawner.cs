/*
 * Places tutorial food at the clicked point once dropOn has enabled dropping, using the first
 * inactive item in Food. Clicks over UI elements are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class tutorialFoodSpawner : MonoBehaviour {

	[Header("Attributes")]
	public int maxFood;
	public bool foodDrop;
	[Header("Setup Fields")]
	public Transform[] Food;

	void Awake() {
		maxFood = 1;
		foodDrop = false;

	}



	void OnMouseDown()
	{
		if (!EventSystem.current.IsPointerOverGameObject() && foodDrop) {
			for (int i = 0; i < Food.Length; i++) {
				if (!Food [i].gameObject.activeSelf) {
					foodPlacement(Food[i]);
					break;
				}
			}
		}
	}

	void foodPlacement(Transform food)
	{
		Vector3 mousePoint = Input.mousePosition;
		// z is zeroed before the conversion, and the result's z is forced to 0 so the food sits on
		// the tank plane.
		mousePoint.z = 0f;
		food.position = Camera.main.ScreenToWorldPoint (mousePoint);
		food.position = new Vector3 (food.position.x, food.position.y, 0);
		food.gameObject.SetActive (true);
	}
	public void dropOn()
	{
		foodDrop = true;
	}
	public void dropOff()
	{
		foodDrop = false;
	}
}
