/*
 * Each frame, snaps this object's position to the box object's position.
 */
using UnityEngine;

[System.Serializable]
public class KeepPlayerTogether : MonoBehaviour
{
	public GameObject box;

		
	public virtual void Start()
	{
	}
	
	
	public virtual void Update()
	{
		this.transform.position = box.transform.position;
	}
	
	
}
