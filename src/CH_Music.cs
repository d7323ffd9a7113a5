/*
 * Keeps one music player alive across scene loads and bends its pitch. Fasten raises the pitch by
 * 2 per second while it is below 3. GetCalm lowers it by 0.5 per second until it snaps back to 1
 * and the state returns to normal. Reset starts calming only while the pitch is rising.
 */
using UnityEngine;

public class CH_Music : MonoBehaviour {

	private static CH_Music _instance;

	public static CH_Music instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<CH_Music>();
				if (_instance != null) {
					DontDestroyOnLoad(_instance.gameObject);
				}
			}
			return _instance;
		}
	}

	public AudioSource audioSource;
	State state = State.NORMAL;
	float fFasteningSpeed = 2, fCalmingSpeed = 0.5f;

	public void Reset() {
		if (state == State.FASTENING) {
			GetCalm();
		}
	}


	// Use this for initialization
	void Start () {
		audioSource.pitch = 1;
	}

	void FixedUpdate () {
		if (state == State.FASTENING) {
			// The check comes before the step, so the pitch can end slightly above 3.
			if (audioSource.pitch < 3) {
				audioSource.pitch += Time.deltaTime * fFasteningSpeed;
			}
		}
		else if (state == State.CALMING) {
			audioSource.pitch -= Time.deltaTime * fCalmingSpeed;
			if (audioSource.pitch < 1) {
				audioSource.pitch = 1;
				state = State.NORMAL;
			}
		}
	}

	void Awake() {
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else {
			if (this != _instance)
				Destroy(this.gameObject);
		}
	}

	public void Fasten() {
		state = State.FASTENING;
	}

	public void GetCalm() {
		state = State.CALMING;
	}

	enum State { NORMAL, FASTENING, CALMING }
}
