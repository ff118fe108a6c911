/*
 * Static UnityEvents act as a global message bus; GameCtrl listens to evtGameOver for the chosen
 * game-over action and to evtNoHealth for a run-or-pause flag.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameEvent
{
	
	public static EventGameOver evtGameOver = new EventGameOver();

    
    public static EventGameOverUIState evtShowGameOverUIState = new EventGameOverUIState ();

    
    public static EventGameOverUIState evtNoHealth = new EventGameOverUIState ();

    public static EventGameOverChart evtGameOverChart = new EventGameOverChart();

    public class EventGameOver:UnityEvent<GameOverOperationType>
    {

    }

    public class EventGameOverUIState:UnityEvent<bool>
    {

    }

    public class EventGameOverChart:UnityEvent<bool>
    {

    }


	
}
