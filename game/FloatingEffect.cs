/*
 * Bobs the object up and down around the height it had at Start, along a sine wave with a random
 * phase so copies move out of step.
 */
using UnityEngine;

[System.Serializable]
public partial class FloatingEffect : MonoBehaviour 
{
	public float height;
	public float speed;
	private float Phase;
	private float originalPosition;

	public FloatingEffect()
	{
		height = 0.2f;
		speed = 1.0f;
	}
	
	public virtual void Start()
	{
		Phase = UnityEngine.Random.value;
		originalPosition = transform.position.y;
	}

	public virtual void Update()
	{
		// The sine is scaled by height/2, so the total travel equals height: height 0.2 swings the
		// object ±0.1 around its start.
		var targetY=originalPosition + Mathf.Sin((Time.time + Phase) * speed) * (height / 2);
		var position = transform.position;
		position.y = targetY;
		transform.position = position;
	}
	public virtual void Main()
	{
	}
}
