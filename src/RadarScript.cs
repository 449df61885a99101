/*
 * Places one radar indicator per child of a level transform. Each frame it moves every indicator
 * to reflect that child's offset from the object tagged "dragon". createRadarIndicators fills
 * checkPoints and spots as parallel lists with matching indices. Update repositions them through
 * setPositions, and hideFromRadar removes one entry from each list at the same index.
 */
using UnityEngine;
using System.Collections;

public class RadarScript : MonoBehaviour {

	GameObject radarLayer;
	GameObject aircraft;
	ArrayList checkPoints;
	ArrayList spots;
		
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		setPositions();
	}
	
	public void createRadarIndicators(Transform levelTransform) {
		string spotName = "Menus/radarIndicator";
		radarLayer = GameObject.FindWithTag("radarLayer");
		
		GameObject spot = null;
		Debug.Log("inside createRadarIndicators");
		if(levelTransform) {
			aircraft = GameObject.FindWithTag("dragon");
			int numChildren = levelTransform.childCount;
			checkPoints = new ArrayList(numChildren);
			spots = new ArrayList(numChildren);
			
			GameObject child = null;
			for(int i=0;i<numChildren;i++) {
				child = levelTransform.GetChild(i).gameObject;
				checkPoints.Add(child);
				// These offsets are only logged here, and setPositions recomputes them for the
				// actual placement.
				float xPosition = ((child.transform.position.x - aircraft.transform.position.x)/50);
				float yPosition = ((child.transform.position.y - aircraft.transform.position.y)/50);
				float zPosition = ((child.transform.position.z - aircraft.transform.position.z)/50);
				Debug.Log("child " + i + " x: " + xPosition + " y: " + yPosition + " z: " + zPosition);
				
				spot = Instantiate(Resources.Load(spotName)) as GameObject;
				
				spot.transform.parent = radarLayer.transform;							
				spots.Add(spot);	
			}
			
			//trigger
			setPositions();
			
		
		} 
	}
	
	void setPositions() {
		
		GameObject spot = null;
		GameObject checkPoint = null;
		for (int i=0; i<spots.Count; i++) {
			spot = (GameObject)spots[i];
			checkPoint = (GameObject)checkPoints[i];
			float xPosition = ((checkPoint.transform.position.x - aircraft.transform.position.x)/50);
			float yPosition = ((checkPoint.transform.position.y - aircraft.transform.position.y)/50);
			float zPosition = ((checkPoint.transform.position.z - aircraft.transform.position.z)/50);
			
			Vector3 dp = spot.transform.localPosition;
			// The world z offset maps to radar x and the world x offset to negated radar y, each
			// divided by 50 and then scaled by 0.0028. A checkpoint 500 units away along z lands
			// at 10 * 0.0028 = 0.028.
			dp.x = zPosition*0.0028f;
			dp.y = xPosition*-0.0028f;
			spot.transform.localPosition = dp;
		}
	}
	
	public void rotateRadar(float xAngle, float yAngle, float zAngle) {
		radarLayer.transform.Rotate(xAngle, yAngle, zAngle);		
	}
	
	public void hideFromRadar(GameObject checkpoint) {
		
		for (int i=0; i<checkPoints.Count; i++) {
			// The checkpoint is found by reference, and its indicator is deactivated before being
			// dropped from the list, so it stays in the scene hidden.
			if(checkPoints[i] == checkpoint) {
				Debug.Log("found at: " + i);
				checkPoints.RemoveAt(i);
				((GameObject)spots[i]).SetActive(false);
				spots.RemoveAt(i);
			}
		}
		
	}
}
