/*
 * A feed tool that reacts only to objects tagged "Chuong". It logs a message and passes the
 * contact to the base handling.
 */
using UnityEngine;

public class ThucAnScript : ItemBoard {

	
	public override void TriggerEnter(Collider2D coll){
		if (coll.tag == "Chuong") {
			print ("cho an");
			base.TriggerEnter (coll);
		}
	}
}
