/*
 * Small sound and cleanup components. Each sound class plays or stops the AudioSource on its own
 * object when SeON, SeOFF, musicON or musicOFF is invoked, as the menu and help screens do by
 * sending musicON and musicOFF to the object named backMusic. The last class destroys its object
 * once it moves more than 50 units from the origin on any axis.
 */
using UnityEngine;

public class SEcoin : MonoBehaviour {
	public virtual void Start() {}
	public virtual void Update() {}
	public virtual void SeON() {
		audio.Play();
	}
}
public class SEcoinD : MonoBehaviour {
	public virtual void Start() {}
	public virtual void Update() {}
	public virtual void SeON() {
		audio.Play();
	}
}
public class SEflydown : MonoBehaviour {
	public virtual void Start() {}
	public virtual void Update() {}
	public virtual void SeON() {
		audio.Play();
	}
}
public class SEflyup : MonoBehaviour {
	public virtual void Start() {}
	public virtual void Update() {}
	public virtual void SeON() {
		audio.Play();
	}
}
public class SEstarman : MonoBehaviour {
	public virtual void Start() {}
	public virtual void Update() {}
	public virtual void SeON() {
		audio.Play();
	}
	public virtual void SeOFF() {
		audio.Stop();
	}
}
public class SEstarmanD : MonoBehaviour {
	public virtual void Start() {}
	public virtual void Update() {}
	public virtual void SeON() {
		audio.Play();
	}
	public virtual void SeOFF() {
		audio.Stop();
	}
}
public class backMusic : MonoBehaviour {
	public virtual void Start() {}
	public virtual void Update() {}
	public virtual void musicON() {
		audio.Play();
	}
	public virtual void musicOFF() {
		audio.Stop();
	}
}
public class baku : MonoBehaviour {
	public virtual void Start() {}
	public virtual void Update() {
		// Each axis is checked separately, so the bound is a cube of side 100 around the origin,
		// not a sphere.
		if(transform.position.x > 50 || transform.position.x < -50) Destroy(gameObject);
		if(transform.position.y > 50 || transform.position.y < -50) Destroy(gameObject);
		if(transform.position.z > 50 || transform.position.z < -50) Destroy(gameObject);
	}
}
