using UnityEngine;
using UnityEngine.EventSystems;

//implements de detectar cuando esta presionado y cuando se deja de presionar
public class MoveDown : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public float startTime;
	/// <summary>
	/// This is static, so all MoveDown instances share one press state.
	/// </summary>
	public static bool pressing;
	public float speed = .5f;
	public GameObject ourCar;

	// Update is called once per frame
	//que hacer cuando ya se esta presionando
	void Update () {
		if (pressing) {
			if (ourCar.transform.position.y >= -2.5) {
				// The step grows with hold time: at speed 0.5, a 2 s hold moves 1 unit per frame.
				// The bound is checked before moving, so the car can end up past -2.5.
				ourCar.transform.position += Vector3.down * speed * (Time.time - startTime);
			}
		}
	}

	public void OnPointerDown (PointerEventData eventData){
		// With no car assigned, the press is ignored and its state is cleared.
		if(ourCar != null){
			pressing = true;
			startTime = Time.time;	//el momento exacto en el que se inicia el movmiento
		} else{
			pressing = false;
			startTime = 0;
		}

	}

	public void OnPointerUp (PointerEventData eventData){
		pressing = false;
		startTime = 0;
	}
}
