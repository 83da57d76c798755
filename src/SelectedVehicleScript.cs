/*
 * Enables the vehicle chosen in saved preferences and its control layout when the scene starts.
 * truckNumber (default 1) picks which of the three object groups is activated, while the other two
 * are deactivated. Controller (default 1) picks index 0, 1 or 2 of that vehicle's control array to
 * activate. Other values leave the objects in their scene state.
 */
using UnityEngine;

public class SelectedVehicleScript : MonoBehaviour {

	public GameObject[] truck1Objects;
	public GameObject[] truck2Objects;
	public GameObject[] truck3Objects;

	public GameObject[] canvas1Controlls;
	public GameObject[] canvas2Controlls;
	public GameObject[] canvas3Controlls;

	// Use this for initialization
	void  Start () {

		int  _selectedCharacter = PlayerPrefs.GetInt ("truckNumber", 1);
		int _controllerType     = PlayerPrefs.GetInt ("Controller", 1);

		if (_selectedCharacter == 1) {

			for(int i = 0; i < truck1Objects. Length; i++){
				truck1Objects [i].SetActive (true);
			}

			for(int i = 0; i < truck2Objects. Length; i++){
				truck2Objects [i].SetActive (false);
			}

			for(int i = 0; i < truck3Objects. Length; i++){
				truck3Objects [i].SetActive (false);
			}

			// Only the chosen control entry is activated; the other entries are not touched, so
			// they keep their scene state.
			if(_controllerType == 0){
				canvas1Controlls[0].SetActive(true);
			}else if (_controllerType == 1){
				canvas1Controlls[1].SetActive(true);
			}else if(_controllerType == 2){
				canvas1Controlls[2].SetActive (true);
			}

		} else if(_selectedCharacter == 2) {

			for(int i = 0; i < truck1Objects. Length; i++){
				truck1Objects [i].SetActive (false);
			}

			for(int i = 0; i < truck2Objects. Length; i++){
				truck2Objects [i].SetActive (true);
			}

			for(int i = 0; i < truck3Objects. Length; i++){
				truck3Objects [i].SetActive (false);
			}


			if (_controllerType == 0) {
				canvas2Controlls [0].SetActive (true);
			} else if (_controllerType == 1) {
				canvas2Controlls [1].SetActive (true);
			} else if (_controllerType == 2) {
				canvas2Controlls [2].SetActive (true);
			}


		}

		// This is a separate if rather than an else-if, with the same effect, because the truck
		// numbers exclude each other.
		if (_selectedCharacter == 3) {

			for(int i = 0; i < truck1Objects. Length; i++){
				truck1Objects [i].SetActive (false);
			}

			for(int i = 0; i < truck2Objects. Length; i++){
				truck2Objects [i].SetActive (false);
			}

			for(int i = 0; i < truck3Objects. Length; i++){
				truck3Objects [i].SetActive (true);
			}

			if (_controllerType == 0) {
				canvas3Controlls [0].SetActive (true);
			} else if (_controllerType == 1) {
				canvas3Controlls [1].SetActive (true);
			} else if (_controllerType == 2) {
				canvas3Controlls [2].SetActive (true);
			}

		}

	}
	
	// Update is called once per frame
	void  Update () {
		
	}

    

}
