/*
 * Moves one spawned object along the spawner's waypoint chain and keeps its facing in line with
 * the path. InitBirds places the object at its share of the path's length, using the spawner's
 * running-distance list, and picks its first target. Each unpaused frame, Update either counts
 * down a random frame pause or moves the object and calls CheckWaypoint. CheckWaypoint retargets
 * the object once it is close enough to a waypoint, loops it back to the start, or deactivates it
 * and reports to the spawner. Activate then restarts it from the first waypoint.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WaypointObject : MonoBehaviour
{
	private Transform gameObjectTransform;

	private int mode;

	private float packetSpeed;

	private Vector3 direction;

	private bool evenlySpaced;

	private bool turnToPath;

	private GameObject[] wayPoints;

	private List<float> distanceList;

	private int packetIndex;

	private float distanceBetweenPackets;

	public int currentWP;

	private Vector3 WPTargetPos;

	public int lastWP;

	private Vector3 randomRangeMin;

	private Vector3 randomRangeMax;

	private Vector3 wpOffset;

	private GameObject helper;

	private Transform helperTrans;

	private WaypointPackageSpawner spawner;

	private bool useOffset;

	private float turnSpeed;

	private bool doWait;

	private int randomWait;

	private int randomWaitCounter;

	private GameObject turnHelper;

	private Transform turnHelperTrans;

	private Vector3 rotDiff;

	public float expDiff;

	private float angl;

	private Vector3 lookPos;

	private Vector3 myUp = Vector3.up;

	private void Awake()
	{
		this.gameObjectTransform = base.transform;
	}

	/// <summary>
	/// The spawner's turn flags are forced into a consistent state here: model-forward steering
	/// needs interpolated turning, and interpolated turning needs turnToPath. An all-zero offset
	/// range turns offsets off, so no helper object is made.
	/// </summary>
	public void InitBirds(int idx, GameObject[] wp, List<float> dl, float dbp, float speed, bool es, bool ttp, Vector3 min, Vector3 max, WaypointPackageSpawner dad)
	{
		this.spawner = dad;
		this.randomRangeMin = min;
		this.randomRangeMax = max;
		this.turnToPath = this.spawner.turnToPath;
		if (!this.turnToPath)
		{
			this.spawner.interpolateModelTurn = false;
			this.spawner.useModelForwardForDirection = false;
		}
		if (!this.spawner.interpolateModelTurn)
		{
			this.spawner.useModelForwardForDirection = false;
		}
		this.useOffset = true;
		if (this.randomRangeMax.x == 0f && this.randomRangeMin.x == 0f && this.randomRangeMax.y == 0f && this.randomRangeMin.y == 0f && this.randomRangeMax.z == 0f && this.randomRangeMin.z == 0f)
		{
			this.useOffset = false;
		}
		if (this.spawner.randomFrameWaitMax != 0)
		{
			this.doWait = true;
		}
		if (this.useOffset)
		{
			this.RandomOffset();
			// Child object used to place the target in the waypoint's local space when an offset
			// is applied.
			this.helper = new GameObject();
			this.helper.name = "offsetHelper";
			this.helper.transform.parent = base.transform;
			this.helperTrans = this.helper.transform;
		}
		if (this.spawner.interpolateModelTurn && this.turnToPath)
		{
			this.turnHelper = new GameObject();
			this.turnHelper.name = "turnHelper";
			this.turnHelper.transform.parent = base.transform;
			this.turnHelperTrans = this.turnHelper.transform;
		}
		this.distanceBetweenPackets = dbp;
		this.evenlySpaced = es;
		this.turnToPath = ttp;
		this.wayPoints = wp;
		this.distanceList = dl;
		this.packetSpeed = speed;
		this.packetIndex = idx;
		// Distance along the path where this object starts.
		float startDistance;
		if (this.spawner.startFromSameSpot)
		{
			// In same-spot mode every object starts at the same distance, a fraction of roughly
			// the total path length.
			startDistance = this.spawner.SameSpotOffset * (this.spawner.numPackagesOneWay * this.distanceBetweenPackets);
		}
		else if (this.evenlySpaced)
		{
			startDistance = idx * this.distanceBetweenPackets;
		}
		else
		{
			startDistance = idx * this.distanceBetweenPackets;
			// The random extra stays under 85% of the gap, so an object cannot pass the next
			// object's base slot.
			startDistance += UnityEngine.Random.Range(0f, this.distanceBetweenPackets) * 0.85f;
		}
		this.turnSpeed = this.spawner.interpolateFactor;
		// Finds the last waypoint at or before the start distance. With cumulative distances [0,
		// 10, 25] and a start distance of 12, startWP ends at 1 and the object is placed 2 units past
		// waypoint 1, heading toward waypoint 2.
		int startWP = 0;
		for (int i = 0; i < this.wayPoints.Length; i++)
		{
			if (startDistance == 0f)
			{
				startWP = 0;
				break;
			}
			if (startDistance < this.distanceList[i])
			{
				break;
			}
			startWP = i;
		}
		this.currentWP = startWP + 1;
		if (this.spawner.randomOrder)
		{
			this.currentWP = UnityEngine.Random.Range(0, this.wayPoints.Length);
		}
		this.lastWP = startWP;
		this.WPTargetPos = this.wayPoints[startWP + 1].transform.position;
		this.direction = this.wayPoints[this.currentWP].transform.position - this.wayPoints[startWP].transform.position;
		this.direction.Normalize();
		float distancePastWP = startDistance - this.distanceList[startWP];
		this.gameObjectTransform.position = this.wayPoints[startWP].transform.position + this.direction * distancePastWP;
		this.SetHelperToWayPoint();
		if (this.turnToPath)
		{
			this.gameObjectTransform.LookAt(this.WPTargetPos, Vector3.up);
		}
		// Direction is worked out again toward the target that SetHelperToWayPoint chose, which
		// may include an offset.
		this.direction = this.WPTargetPos - this.gameObjectTransform.position;
		this.direction.Normalize();
	}

	private void DoRandomFrameWait()
	{
		this.randomWaitCounter = 0;
		this.randomWait = UnityEngine.Random.Range(this.spawner.randomFrameWaitMin, this.spawner.randomFrameWaitMax);
	}

	private void RandomOffset()
	{
		// Each axis is drawn only when its range is non-zero. Otherwise that axis keeps its
		// previous value, which starts at zero.
		if (this.randomRangeMax.x != 0f || this.randomRangeMin.x != 0f)
		{
			this.wpOffset.x = UnityEngine.Random.Range(this.randomRangeMin.x, this.randomRangeMax.x);
		}
		if (this.randomRangeMax.y != 0f || this.randomRangeMin.y != 0f)
		{
			this.wpOffset.y = UnityEngine.Random.Range(this.randomRangeMin.y, this.randomRangeMax.y);
		}
		if (this.randomRangeMax.z != 0f || this.randomRangeMin.z != 0f)
		{
			this.wpOffset.z = UnityEngine.Random.Range(this.randomRangeMin.z, this.randomRangeMax.z);
		}
	}

	private void SetHelperToWayPoint()
	{
		if (this.useOffset)
		{
			this.helperTrans.position = this.wayPoints[this.currentWP].transform.position;
			this.helperTrans.eulerAngles = this.wayPoints[this.currentWP].transform.eulerAngles;
			// Moves the offset along the waypoint's own axes. The spawner turns each waypoint to
			// face along the path, so offsets follow the path's turns.
			this.helperTrans.Translate(this.wpOffset, Space.Self);
			this.WPTargetPos = this.helperTrans.position;
		}
		else
		{
			this.WPTargetPos = this.wayPoints[this.currentWP].transform.position;
		}
	}

	private void Update()
	{
		if (TimeManager.TimeIsPaused)
		{
			return;
		}
		// While a pause is running, the object stays still until the counter reaches the drawn
		// frame count.
		if (this.randomWait != 0)
		{
			this.randomWaitCounter++;
			if (this.randomWaitCounter == this.randomWait)
			{
				this.randomWait = 0;
			}
		}
		else
		{
			// Moves packetSpeed units each frame, with no frame-time scaling.
			this.gameObjectTransform.position += this.direction * this.packetSpeed;
			this.CheckWaypoint();
			if (this.spawner.interpolateModelTurn && this.turnToPath)
			{
				this.turnHelperTrans.position = this.gameObjectTransform.position;
				this.turnHelperTrans.LookAt(this.WPTargetPos, Vector3.up);
				this.angl = Vector3.Angle(this.turnHelperTrans.forward, this.gameObjectTransform.forward);
				// Each Euler difference is wrapped into -180..180 so the turn goes the short way.
				// For example, 350 - 10 = 340 becomes -20.
				this.rotDiff = this.turnHelperTrans.rotation.eulerAngles - this.gameObjectTransform.rotation.eulerAngles;
				if (this.rotDiff.x > 180f)
				{
					this.rotDiff.x -= 360f;
				}
				else if (this.rotDiff.x < -180f)
				{
					this.rotDiff.x += 360f;
				}
				if (this.rotDiff.y > 180f)
				{
					this.rotDiff.y -= 360f;
				}
				else if (this.rotDiff.y < -180f)
				{
					this.rotDiff.y += 360f;
				}
				// While the angle to the target stays above 45 degrees, the turn rate grows by 20%
				// each frame. It drops back to the base factor once the angle is small.
				if (this.angl > 45f)
				{
					this.turnSpeed *= 1.2f;
				}
				else
				{
					this.turnSpeed = this.spawner.interpolateFactor;
				}
				this.gameObjectTransform.Rotate(this.rotDiff * this.turnSpeed, Space.Self);
				// Looking at a point ahead with a world-up vector clears any roll that Rotate
				// added.
				this.lookPos = this.gameObjectTransform.position + this.gameObjectTransform.forward * 200f;
				this.gameObjectTransform.LookAt(this.lookPos, Vector3.up);
				if (this.spawner.useModelForwardForDirection)
				{
					this.direction = this.gameObjectTransform.forward;
				}
			}
		}
	}

	private void CheckWaypoint()
	{
		// Stored in a public field, so the distance to the target can be read from outside.
		this.expDiff = (this.gameObjectTransform.position - this.WPTargetPos).magnitude;
		if (this.expDiff < this.spawner.waypointDistanceThresh)
		{
			this.currentWP++;
			// End of the chain in path order. A same-spot group that waits is deactivated and
			// counted, and every other case loops back to waypoint 1.
			if (this.currentWP >= this.wayPoints.Length && !this.spawner.randomOrder)
			{
				if (!this.spawner.startFromSameSpot || !this.spawner.sameSpotWait)
				{
					this.currentWP = 1;
					if (this.spawner.resetPosAtStart)
					{
						this.gameObjectTransform.position = this.wayPoints[0].transform.position;
					}
					if (this.useOffset && this.spawner.randomizeAfterRound)
					{
						this.RandomOffset();
					}
					if (this.spawner.randomizeAfterEveryWaypoint)
					{
						this.RandomOffset();
					}
					this.SetHelperToWayPoint();
					this.lastWP = this.currentWP - 1;
					if (!this.spawner.useModelForwardForDirection)
					{
						this.direction = this.WPTargetPos - this.gameObjectTransform.position;
						this.direction.Normalize();
					}
					if (this.turnToPath && !this.spawner.interpolateModelTurn)
					{
						this.gameObjectTransform.LookAt(this.WPTargetPos, Vector3.up);
					}
					if (this.doWait)
					{
						this.DoRandomFrameWait();
					}
				}
				else
				{
					this.Deactivate();
					// The spawner restarts the whole group once every object has reported.
					this.spawner.EndWPReached();
				}
			}
			else
			{
				if (this.doWait)
				{
					this.DoRandomFrameWait();
				}
				if (this.spawner.randomOrder)
				{
					// In random order, the next target can be any waypoint, including the one just
					// reached.
					this.currentWP = UnityEngine.Random.Range(0, this.wayPoints.Length);
				}
				if (this.spawner.randomizeAfterEveryWaypoint)
				{
					this.RandomOffset();
				}
				this.SetHelperToWayPoint();
				this.lastWP = this.currentWP - 1;
				if (!this.spawner.useModelForwardForDirection)
				{
					this.direction = this.WPTargetPos - this.gameObjectTransform.position;
					this.direction.Normalize();
				}
				if (this.turnToPath && !this.spawner.interpolateModelTurn)
				{
					this.gameObjectTransform.LookAt(this.WPTargetPos, Vector3.up);
				}
			}
		}
	}

	private int ChoseRandomWaypoint()
	{
		return UnityEngine.Random.Range(0, this.wayPoints.Length);
	}

	public void Deactivate()
	{
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Restarts at waypoint 0 facing waypoint 1, with a new offset drawn.
	/// </summary>
	public void Activate()
	{
		base.gameObject.SetActive(true);
		this.currentWP = 1;
		if (this.useOffset)
		{
			this.RandomOffset();
		}
		this.gameObjectTransform.position = this.wayPoints[0].transform.position;
		this.SetHelperToWayPoint();
		this.lastWP = this.currentWP - 1;
		this.direction = this.WPTargetPos - this.wayPoints[0].transform.position;
		this.direction.Normalize();
		if (this.turnToPath)
		{
			this.gameObjectTransform.LookAt(this.WPTargetPos, this.myUp);
		}
	}
}
