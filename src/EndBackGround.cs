using UnityEngine;

public class EndBackGround : MonoBehaviour {

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void     EndAction()
    {
        // This includes this object's own ScaleAction and only active children.
        var childs = gameObject.GetComponentsInChildren<ScaleAction>();

        for(int i=0; i < childs.Length; i++)
        {
            childs[i].setAction();
        }
    }
}
