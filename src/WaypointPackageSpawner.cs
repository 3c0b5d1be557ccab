/*
 * Builds the waypoint path and spawns the objects that travel along it. Start turns each waypoint
 * to face along the path and records running distances. It then creates numPackagesOneWay objects
 * from random models and gives each its index and the shared settings. The public fields are read
 * by the objects every frame. EndWPReached counts objects that finish in same-spot wait mode and
 * restarts them together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WaypointPackageSpawner : MonoBehaviour
{
	private float distanceBetweenPackets;

	private float distanceBetweenTargets;

	public Vector3 randomRangeMin;

	public Vector3 randomRangeMax;

	public bool randomizeAfterEveryWaypoint;

	public bool randomOrder;

	public bool startFromSameSpot;

	public float SameSpotOffset;

	public bool sameSpotWait;

	public bool resetPosAtStart;

	public bool useModelForwardForDirection;

	public GameObject[] packageModels = new GameObject[2];

	/// <summary>
	/// Running distance from the first waypoint to each waypoint. It starts at 0 and has one entry
	/// per waypoint.
	/// </summary>
	private List<float> distanceList = new List<float>();

	public float packetSpeed = 2f;

	public int numPackagesOneWay = 10;

	public float waypointDistanceThresh = 2f;

	public bool randomizeAfterRound = true;

	public GameObject[] wayPoints = new GameObject[2];

	public bool evenlySpaced = true;

	public bool turnToPath = true;

	public bool interpolateModelTurn = true;

	public float interpolateFactor = 0.25f;

	public int randomFrameWaitMin;

	public int randomFrameWaitMax;

	private List<WaypointObject> objectList = new List<WaypointObject>();

	private int wpEndCount;

	private void Start()
	{
		// Each waypoint except the last faces the next one. The last one looks back at the
		// previous waypoint and turns 180 degrees, so it faces onward along the path's final
		// direction.
		this.distanceList.Add(0f);
		int count = this.wayPoints.Length;
		for (int i = 0; i < count; i++)
		{
			if (i == count - 1)
			{
				this.wayPoints[i].transform.LookAt(this.wayPoints[i - 1].transform, Vector3.up);
				this.wayPoints[i].transform.Rotate(0f, 180f, 0f, Space.Self);
			}
			else
			{
				this.wayPoints[i].transform.LookAt(this.wayPoints[i + 1].transform, Vector3.up);
				this.distanceBetweenTargets += (this.wayPoints[i].transform.position - this.wayPoints[i + 1].transform.position).magnitude;
				this.distanceList.Add(this.distanceBetweenTargets);
			}
		}
		// For example, a 100-unit path with 10 objects gives a gap of 10 units.
		this.distanceBetweenPackets = this.distanceBetweenTargets / this.numPackagesOneWay;
		for (int j = 0; j < this.numPackagesOneWay; j++)
		{
			GameObject packageModel = this.packageModels[UnityEngine.Random.Range(0, this.packageModels.Length)];
			GameObject package = Instantiate(packageModel) as GameObject;
			package.transform.parent = base.transform;
			package.AddComponent("WaypointObject");
			WaypointObject waypointObject = package.GetComponent<WaypointObject>();
			waypointObject.InitBirds(j, this.wayPoints, this.distanceList, this.distanceBetweenPackets, this.packetSpeed, this.evenlySpaced, this.turnToPath, this.randomRangeMin, this.randomRangeMax, this);
			this.objectList.Add(waypointObject);
		}
	}

	public void EndWPReached()
	{
		this.wpEndCount++;
		// Only when every object has reported is the count reset and the group restarted.
		if (this.wpEndCount == this.numPackagesOneWay)
		{
			this.wpEndCount = 0;
			int count = this.objectList.Count;
			for (int i = 0; i < count; i++)
			{
				this.objectList[i].Activate();
			}
		}
	}
}
