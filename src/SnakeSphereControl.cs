/*
 * Makes a chain of tail objects follow a head, with tails[0] acting as the head. Each frame
 * MoveTail pulls every later element toward the one before it, but only when the gap exceeds a
 * threshold. That threshold depends on whether headIsPauseMove is set. Each element's rotation
 * also eases toward its predecessor's. SetUpMoveForTail is a separate way to move the tail: it
 * gives the same path to each tail's splineMove, 0.55 seconds apart.
 */
using UnityEngine;
using System.Collections;
using SWS;
using PathologicalGames;
using System.Collections.Generic;
using DG.Tweening;

public class SnakeSphereControl : EnemyAction2017
{
	#region Inspector variables
	[Space(50f)]
	[Header("====== TAILS MOVE CONFIG ======")]
	public List<GameObject> tails = new List<GameObject>();
	[Tooltip("Khoảng cách giữa các đuôi")]
	public float minDistance = 0.25f;
	[Tooltip("Khoảng cách ngắn nhất giữa các đuôi")]
	public float spaceTail;
	[Tooltip("Tốc độ di chuyển của Head")]
	public float speed = 1;
	[Tooltip("Tốc độ quay của đuôi")]
	public float rotationSpeed = 50;

	int numElementLife;
	/// <summary>
	/// Các điểm nổ cuối cùng.
	/// </summary>
	[Tooltip("Các điểm nổ cuối cùng")]
	GameObject snakeSphere;
	#endregion 

	/// <summary>
	/// Check head is pause.
	/// </summary>
	[HideInInspector]
	public bool headIsPauseMove;


	private CheckEnemyInScene enemyInScene;

	Tweener tweener;
	PathManager path;
	private float moveSpeed;

	void Start()
	{
		path = M_SplineMove.pathContainer;
	}

	void Update()
	{
		MoveTail();
	}

	void MoveHead()
	{
		
	}

	IEnumerator SetUpMoveForTail(PathManager path)
	{
		// Index 0 is skipped because it is the head.
		for (int index = 1; index < tails.Count; index++)
		{
			yield return new WaitForSeconds(0.55f);
			tails[index].GetComponent<splineMove>().SetPath(path);
		}
	}

    /// <summary>
    /// Moves the tail.
    /// </summary>
	public void MoveTail()
	{
		for (int i = 1; i < tails.Count; i++)
		{
			Transform curTrans = tails[i].transform;
			Transform prevTrans = tails[i - 1].transform;

			float distance = Vector3.Distance(prevTrans.position, curTrans.position);
			float space = spaceTail;

			Vector3 newpos = prevTrans.position;
			// The target keeps the head's depth so every segment stays on one z plane.
			newpos.z = tails[0].transform.position.z;

			// Larger gaps give larger steps; with deltaTime 0.02, distance 1.5, minDistance 0.25
			// and speed 1, T is 0.12, and after the 1.2 factor a segment moves 14.4% of the way.
			float T = Time.deltaTime * distance / minDistance * speed;

			if (i == 1)
			{
				// The first segment behind the head needs a wider gap, and while the head is
				// paused another 2.5 is added, e.g. spaceTail 0.5 gives 3.2.
				space += 0.20f;
			}

			if (headIsPauseMove)
			{
				if (i == 1)
				{
					if (distance >= space + 2.5f)
					{
						curTrans.position = Vector3.Slerp(curTrans.position, newpos, T * 1.2f);
					}
				}
				else
				{
					if (distance >= space)
					{
						curTrans.position = Vector3.Slerp(curTrans.position, newpos, T * 1.2f);
					}
				}
			}
			else
			{
				// While the head moves, the fixed thresholds of 1.2 and 1.1 apply and spaceTail is
				// not used.
				if (i == 1)
				{
					if (distance >= 1.2f)
					{
						curTrans.position = Vector3.Slerp(curTrans.position, newpos, T * 1.2f);
					}
				}
				else
				{
					if (distance >= 1.1f)
					{
						curTrans.position = Vector3.Slerp(curTrans.position, newpos, T * 1.2f);
					}
				}
			}

			// Rotation eases every frame, even when the position did not move.
			curTrans.rotation = Quaternion.Slerp(curTrans.rotation, prevTrans.rotation, rotationSpeed * Time.deltaTime);
		}
	}
}
