/*
 * Sets a Spikeweed component with values 10 and 1 on any tank-layer entity that enters this
 * trigger, and removes it when the tank leaves.
 */
using UnityEngine;

public class SpikeweedCtrl : MonoBehaviour {

	void Start ()
    {
	}

	void Update ()
    {
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.layer == LayerCtrl.instance.TankLayer)
        {
            //坦克获得来刺激，通过攻击坦克中斥buff实现
            if(col.gameObject.GetEntity() != null)
            {
                if (!col.gameObject.GetEntity().hasSpikeweed)
                {
                    // Add is used when the component is missing and Replace when it is present, so
                    // entering again resets the values without throwing.
                    col.gameObject.GetEntity().AddSpikeweed(10, 1);
                }
                else
                {
                    col.gameObject.GetEntity().ReplaceSpikeweed(10,1);
                }
            }         
        }
    }


    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.layer == LayerCtrl.instance.TankLayer)
        {
            if (col.gameObject.GetEntity() != null)
            {
                // The check matters because Entitas Remove throws if the component is absent.
                if (col.gameObject.GetEntity().hasSpikeweed)
                {
                    col.gameObject.GetEntity().RemoveSpikeweed();
                }
            }
        }
    }

}
