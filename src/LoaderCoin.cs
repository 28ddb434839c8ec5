/*
 * A preloader coin that is thrown up, lands, rests, then shrinks away. Emit launches it upward
 * with a random sideways push, landing starts a two-second rest, and the end of the rest starts a
 * one-second shrink, after which the chest takes the coin back. Clicking the coin before it fades
 * kicks it up again, so it must land and rest anew. One countdown serves both the rest and the
 * shrink.
 */
using UnityEngine;

public class LoaderCoin: MonoBehaviour
{
	private const float EMIT_SPEED = 5;
	private const float IDLE_TIME = 2;
	private const float FADE_TIME = 1;

	private State currentState;

	private Transform trans;
	private Rigidbody coinRigidbody;
	private WebPreloaderChest chest;

	private CounterTimer timer;

	private void Awake()
	{
		trans = transform;
		coinRigidbody = GetComponent<Rigidbody>();
		timer = new CounterTimer(0);
	}

    public void Update()
    {
		// Clamped at zero so the tests against 0 below are exact.
		timer.time = Mathf.Max(timer.time - Time.deltaTime, 0);
		if (currentState == State.FADING)
		{
			UpdateFade();
			return;
		}
		CheckMouse();
		if (currentState == State.IDLE && timer.time == 0)
		{
			StartFade();
		}
    }

    private void UpdateFade()
    {
		// Scale falls linearly with the time left; for example, 0.5 s left of 1 gives half size.
		trans.localScale = Vector3.one * (timer.time / FADE_TIME);
		if (timer.time == 0)
		{
			chest.ReturnCoin(this);
		}
    }

	private void CheckMouse()
	{
		RaycastHit hit;
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.transform == trans)
		{
			coinRigidbody.velocity += Vector3.up * EMIT_SPEED;
			currentState = State.FALLING;
		}
	}
    
    public void StartFade()
    {
		currentState = State.FADING;
		timer.time = FADE_TIME;
    }

    public void OnCollisionEnter(Collision c)
    {
		if (currentState == State.FALLING)
		{
			currentState = State.IDLE;
			timer.time = IDLE_TIME;
		}
    }

    public void Emit(Vector3 position, WebPreloaderChest chest)
    {
		gameObject.SetActive(true);
		this.chest = chest;
		trans.position = position;
		trans.localScale = Vector3.one;
		coinRigidbody.velocity = new Vector3(Random.Range(-1f, 1f), EMIT_SPEED, Random.Range(-1f, 1f));
		currentState = State.FALLING;
    }

	private enum State
	{
		FALLING,
		IDLE,
		FADING
	}
}
