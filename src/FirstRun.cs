/*
 * Empty component; its Awake, Start and Update do nothing.
 */
using UnityEngine;
using Model;
using Unity3d.Wiki.Patterns;

public class FirstRun : MonoBehaviour {
    
	void Awake() 
	{ }

    void Start() 
	{ }

    void Update() 
	{}
}
