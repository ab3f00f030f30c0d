using UnityEngine;

public class CayLauNam : MoveScript
{
	// Use this for initialization
    public override void Start()
    {
        base.Start();
	}
	
	// Update is called once per frame
    void Update()
    {
	
	}

    /// <summary>
    /// Empty hook; subclasses log a message, then call it.
    /// </summary>
    public virtual void ThuHoach()
    {

    }
}
