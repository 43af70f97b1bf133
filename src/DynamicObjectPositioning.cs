/*
 * Moves a sprite once, when the object wakes, so that it lines up with the left or right edge of
 * the screen as seen by the main camera, or leaves it where it is. It finds the world X of both
 * screen edges at the object's depth. It then pulls the object inward by an offset that is a
 * fraction of the sprite's width or a custom value. Only X changes; Y and Z stay the same.
 */
using UnityEngine;

public class DynamicObjectPositioning : MonoBehaviour {

	private Vector3 leftBorder;
	private Vector3 rightBorder;

	private Vector3 newXPosition;
	private float distance;
	private float offset;

	public enum Edge{
		original,
		leftEdge,
		rightEdge
	} 
	public Edge edge;

	public enum OffsetSize{
		center,     //  ___
		thirdSize,  // |_|___
		halfSize,   // |___|___
		twoThirdsSize, // |___|___|_
		fullSize,   // |___|___|___
		custom      // |___|_|___
	}
	public OffsetSize offsetSize;

	public float customOffset;



	void Awake () {

		//Get the distance between the object and the camera
		distance = this.gameObject.transform.position.z - Camera.main.transform.position.z; 
		//Then calculate the position of the screen from left and right borders

		leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0,0,distance));
		rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1,0,distance));

		// A SpriteRenderer is required on this same object. Its world-space bounds width is the
		// base for every preset offset.
		Vector3 objectSize = this.gameObject.GetComponent<SpriteRenderer>().bounds.size; 

		//Calculate the edges of the screen corresponding to the texture size

			if (offsetSize == OffsetSize.halfSize) {
				offset = objectSize.x / 2; 
			} else if (offsetSize == OffsetSize.thirdSize) {
				offset = objectSize.x / 3;
			} else if (offsetSize == OffsetSize.twoThirdsSize) {
				// For example, a sprite 3 units wide gives an offset of 3 * 2 / 3 = 2, while
				// thirdSize gives 1.
				offset = objectSize.x * 2/3;
			} else if (offsetSize == OffsetSize.fullSize) {
				offset = objectSize.x;
			} else if (offsetSize == OffsetSize.center) {
				offset = 0;
			}else if(offsetSize == OffsetSize.custom){
				offset = customOffset;
			}

			if(edge == Edge.leftEdge){
				// For example, with leftBorder.x = -5 and offset 1, X becomes -4. A positive
				// offset always moves the object toward the middle of the screen.
				newXPosition = new Vector3(leftBorder.x + offset, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
			}else if(edge == Edge.rightEdge){
				// The offset is subtracted here so that the object also moves inward from the
				// right edge.
				newXPosition = new Vector3(rightBorder.x - offset, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
			}else if(edge == Edge.original){
				newXPosition = this.gameObject.transform.position;
			}
		Debug.Log (offset);




	   this.gameObject.transform.position = newXPosition;

	}
}
