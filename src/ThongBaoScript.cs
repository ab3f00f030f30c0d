/*
 * Controls a pooled notice effect through its parent object. On start the parent is moved under
 * the effects region at unit scale, and EndAni recycles the parent to the pool.
 */
using UnityEngine;

public class ThongBaoScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        transform.parent.SetParent(ManagerController.Ins.EffectRigion);
        // The scale is reset after re-parenting so the notice does not take on a scale from its
        // previous parent.
        transform.parent.localScale = new Vector3 (1, 1);
	}
	
	public void EndAni () {
        transform.parent.gameObject.Recycle();
	}
}
