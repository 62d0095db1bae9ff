/*
 * Each LateUpdate, after the animation has posed the humanoid chest bone, turns it toward target
 * and then applies offset.
 */
using UnityEngine;

public class basicik : MonoBehaviour {
	public Animator anim;
	public Transform target;
	public Vector3 offset;

	private Transform arm;
	private Transform forearm;
	private Transform hand;
	private Transform chest;

	void Start(){
		chest =  anim.GetBoneTransform(HumanBodyBones.Chest);
	}
	void LateUpdate(){
		print ("saf");
		chest.transform.LookAt(target);
		// Multiplying on the right applies offset in the chest's local space.
		chest.rotation = chest.rotation * Quaternion.Euler(offset);
	}

}
