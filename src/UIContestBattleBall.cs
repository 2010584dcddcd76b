/*
 * Every frame this resets the object's up axis to world up, which keeps it upright.
 */
using UnityEngine;

public class UIContestBattleBall : MonoBehaviour 
{
	void Start () 
    {
	
	}

    void Update()
    {
        transform.up = Vector3.up;
    }
}
