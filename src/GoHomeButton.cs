/*
 * Saves, loads scene 5 asynchronously and destroys its root object on click.
 */
using UnityEngine;

public class GoHomeButton : MonoBehaviour {

	private void OnClick(){
		_SaveManager._save();
		Application.LoadLevelAsync(5);
		Destroy(transform.root.gameObject);
	}
}
