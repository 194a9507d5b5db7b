/*
 * Shows a given string in a tk2d text mesh, moves its object upward at 300 units per second, and
 * destroys the object 0.8 seconds after Awake.
 */
using UnityEngine;

public class AttackPointText : MonoBehaviour
{
	Transform t;
	tk2dTextMesh aTxtMoneyPoint;
	float p;
	
	void Awake()
	{
		t = transform;
		aTxtMoneyPoint = t.gameObject.GetComponent<tk2dTextMesh>();
		Destroy(transform.gameObject, 0.8f);
		
	}
	
	void Start()
	{
		
	}
	
	void Update()
	{
		t.Translate(Vector3.up * 300 * Time.deltaTime);
	}
	
	public void SetBonusPower(string p) {
		aTxtMoneyPoint.text = p;
	}
}
