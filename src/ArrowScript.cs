/*
 * Handles two input paths around the spin wheel. While ManagerController.CanCheck is set, the
 * arrow's trigger grants the result of the first ItemSpin collider it overlaps. OpenLoterry opens
 * the spin board on mouse down only at level 10 or above, and otherwise shows a notice.
 */
using UnityEngine;
using UnityEngine.UI;
public class ArrowScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerStay2D(Collider2D coll)
    {
        if(ManagerController.CanCheck)
        {
            if (coll.tag == "ItemSpin")
            {
                coll.gameObject.GetComponent<SpinItem>().SetResult();
                // Clearing the flag straight after SetResult makes one stop award at most one
                // segment, even though OnTriggerStay2D keeps firing every physics step.
                ManagerController.CanCheck = false;
            }
        }
    }
    void OnTriggerExit2D(Collider2D coll)
    {
       
    }
}
public class OpenLoterry : BaseMouse
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void MouseUp(Vector3 mousePos)
    {
    }

    public override void MouseDown(Vector3 pos)
    {
        if(ManagerController.Level>=10)
        {
            
               ManagerController.Ins.SpinBoard.SetActive(true);

           
        }
        else
        {
            ManagerController.Ins.ShowUIThongBao("Require level 10 to unlock! ");
        }
       
    }

}
