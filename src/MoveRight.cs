using UnityEngine;
using UnityEngine.EventSystems;

//implements de detectar cuando esta presionado y cuando se deja de presionar
public class MoveRight : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public float startTime;
	/// <summary>
	/// This is static, so all MoveRight instances share one press state.
	/// </summary>
	public static bool pressing;
	public float speed = .5f;
	public GameObject ourCar;

	// Update is called once per frame
	//que hacer cuando ya se esta presionando
	void Update () {
		if (pressing) {
			if (ourCar.transform.position.x <= 3.2) {
				// The step is speed times seconds held, so 0.5 for 2 s gives 1 unit per frame. The
				// check runs first, so x can overshoot 3.2.
				ourCar.transform.position += Vector3.right * speed * (Time.time - startTime);
			}
		}
	}

	public void OnPointerDown (PointerEventData eventData){
		if(ourCar != null){
			pressing = true;
			startTime = Time.time;	//el momento exacto en el que se inicia el movmiento
		} else {
			pressing = false;
			startTime = 0;
		}

	}

	public void OnPointerUp (PointerEventData eventData){
		pressing = false;
		startTime = 0;
	}
}
