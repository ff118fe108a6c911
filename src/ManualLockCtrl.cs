/*
 * On a simple tap that is not on a UI element, sets PutDownOn to true for every input entity
 * holding both ManualLock and PutDownOn.
 */
using UnityEngine;
using Entitas;
using Entitas.Unity;
using HedgehogTeam.EasyTouch;

public class ManualLockCtrl : MonoBehaviour
{
    private InputContext inputctx;
    private IGroup<InputEntity> group;
	

	void OnEnable()
	{
	    inputctx = Contexts.sharedInstance.input;
	    group = inputctx.GetGroup(InputMatcher.AllOf(InputMatcher.ManualLock, InputMatcher.PutDownOn));
	    // Removed again in OnDisable, so taps stop acting once disabled.
	    EasyTouch.On_SimpleTap += OnClick;
		
	}
    

	void OnClick(Gesture gesture)
	{
	    if (gesture.pickedUIElement != null)
	    {
	    }
	    else
	    {
	    
	        foreach (InputEntity input in group.GetEntities())
	        {
	            input.ReplacePutDownOn(true);
	        }
	    }
	}

	void OnDisable()
	{
	    EasyTouch.On_SimpleTap -= OnClick;
	}
	
}
