/*
 * Drives one chase enemy on a grid of play nodes. While a player exists, each UpdateLogic call
 * raises its speed on a timer, moves it one step along its current direction, refreshes its grid
 * coordinates from the nearest node, and then checks contact with the player. The enemy keeps one
 * direction until it reaches a node center whose neighbour that way is missing or an obstacle.
 * There it snaps to the center and clears the direction, so the next frame takes a random one
 * unless Move has set one first. Init must run after the object is positioned, and SetAllPlayNode
 * must supply the grid before any movement happens.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// 吃豆人敌人类
/// </summary>
public class LC_PeasEnemy : LC_LogicObjectBase
{
    //当前x,y
    public int m_X;
    /// <summary>
    /// Grid coordinates, set at spawn and overwritten every update with those of the nearest play
    /// node; the manager's RemoveEnemy(x, y) matches on them.
    /// </summary>
    public int m_Y;

	private Transform _Normal_Player;
	/// <summary>
	/// Child shown only in the CanEat state; Init needs a child named PeasMonster_Eat because
	/// ChangeNormal reads this field at once.
	/// </summary>
	private Transform _Can_Eat_Player;

    /// <summary>
    /// 当前状态
    /// </summary>
	public EnemyState m_CurrentState;

    /// <summary>
    /// 敌机的速度
    /// </summary>
	protected float _SpeedX;
	/// <summary>
	/// Signed per-axis velocity for the current step: negative for left and down, positive for
	/// right and up in local space.
	/// </summary>
	protected float _SpeedY;

	/// <summary>
	/// Overwritten by the configured speed in Init, then grown by UpdateLogic up to twice that
	/// configured value.
	/// </summary>
	protected float _Speed = 300;

    /// <summary>
    /// 敌机的方向
    /// </summary>
	protected MoveDirection _CurrentMoveDir;

	/// <summary>
	/// Shared grid supplied by the manager; movement and node lookups do nothing while it is null.
	/// </summary>
	private List<PeasPlayNode> _All_Play_Nodes;

	/// <summary>
	/// Seconds since the last speed increase.
	/// </summary>
	private float _TimeCount;


    /// <summary>
    /// Spawns a short-lived creation effect at this enemy's current local position under the same
    /// parent, so the caller must place the object first. Then caches the children, resets speed to
    /// the configured base and starts in the Normal state.
    /// </summary>
    public override void Init()
    {
        base.Init();

		GameObject createEffect=UT_PrefabPoolManager.Instance.Alloc(UT_PrefabPoolManager.PrefabType.PT_MODEL,"GoldCreateEffect") as GameObject;
		if(createEffect!=null)
		{
			createEffect.transform.parent=this.transform.parent;
			createEffect.transform.localPosition=this.transform.localPosition;
			createEffect.transform.localEulerAngles=Vector3.zero;
			createEffect.transform.localScale=Vector3.one;

			// The effect is not returned to the pool; it is destroyed after 1.5 seconds.
			GameObject.Destroy(createEffect,1.5f);
		}

		_Normal_Player=this.transform.Find("PeasMonster");
		_Can_Eat_Player=this.transform.Find("PeasMonster_Eat");
		_Speed=PeasConfig.PEAS_ENEMY_MOVE_SPEED;

		this.transform.localScale=new Vector3(PeasConfig.WIDTH_R,PeasConfig.HEIGHT_R,1);

		ChangeNormal();
    }

	public void SetAllPlayNode(List<PeasPlayNode> _All_Play_Nodes)
	{
		this._All_Play_Nodes=_All_Play_Nodes;
	}


    public virtual void EatTriggerEffect()
    {
		UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Score,PeasConfig.PEAS_GOLD_ONE_SCORE);
    }

    /// <summary>
    /// 销毁产生的效果
    /// </summary>
    public virtual void DestroyTriggerEffect()
    {
       
    }

    public override void UpdateLogic(float fDeltaTime)
    {
      
		if(ClientAPP.Instance.m_kGamePlayer==null)
		{
			return;
		}


		_TimeCount+=fDeltaTime;

		// Speed ramp: for example with a base of 300 and an increase of 0.1, speed goes 300, 330,
		// 363 and so on at each interval, then stays at 600 once the cap is reached. The test is
		// strict, so a timer exactly at the interval waits one more frame.
		if(_TimeCount>PeasConfig.PEAS_ENEMY_REFRESH_SPEED_TIME)
		{
			_TimeCount=0;

			_Speed=_Speed*(1+PeasConfig.PEAS_ENEMY_REFRESH_SPEED_ADD);
			_Speed=Mathf.Min(_Speed,PeasConfig.PEAS_ENEMY_MOVE_SPEED*2);
		}
			


		// Order matters: move first, then sync grid coordinates to where the enemy now is, and
		// check contact last, because contact can remove this enemy and return its object to the
		// pool.
		_UpdateMove(fDeltaTime);
		PeasPlayNode currentPlayNode=GetCurrentPeasPlayNode(_All_Play_Nodes);
		if(currentPlayNode!=null)
		{
			m_X=currentPlayNode.m_X;
			m_Y=currentPlayNode.m_Y;
		}
		_UpdateTouch(fDeltaTime);
    }

	private void _UpdateTouch(float fDeltaTime)
	{
		// Contact radius is a fixed 30 local units between the two centers, separate from the
		// player's eat range used for gold.
		float distance=Vector2.Distance(this.transform.localPosition,ClientAPP.Instance.m_kGamePlayer.transform.localPosition);
		if(distance<30)
		{
			LC_PeasGamePlayer _kPlayer = ClientAPP.Instance.m_kGamePlayer as LC_PeasGamePlayer;
			if(_kPlayer!=null)
			{
				//吃到敌机
				if(_kPlayer._Is_Eat_Player_State&&m_CurrentState==EnemyState.CanEat)
				{
					GameObject eatEnemyEffect=UT_PrefabPoolManager.Instance.Alloc(UT_PrefabPoolManager.PrefabType.PT_MODEL,"EatEnemyEffect") as GameObject;

					if(eatEnemyEffect!=null)
					{
						eatEnemyEffect.transform.parent=this.transform.parent;
						eatEnemyEffect.transform.localPosition=this.transform.localPosition;
						eatEnemyEffect.transform.localEulerAngles=Vector3.zero;
						eatEnemyEffect.transform.localScale=Vector3.one;

						GameObject.Destroy(eatEnemyEffect,1);
					}

					// Removal returns this object to the pool; nothing in this method touches the
					// enemy after it.
					LC_PeasEnemyManager.Instance.RemoveEnemy(this);

					UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Enemy_Score,1);
				}
				//被敌机吃
				else
				{
					// Any contact that is not an eat ends the game, including a CanEat enemy met
					// while the player is not in its eat state.
					UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_Over);
				}
			}
		}
	}

	public virtual void ChangeCanEat()
	{
		LC_Helper.SetActive(_Can_Eat_Player.gameObject,true);
		m_CurrentState=EnemyState.CanEat;
	}

	public virtual void ChangeNormal()
	{
		LC_Helper.SetActive(_Can_Eat_Player.gameObject,false);
		m_CurrentState=EnemyState.Normal;
	}


    private void _UpdateMove(float fDeltaTime)
    {
		if(_CurrentMoveDir==MoveDirection.None)
		{
			// Integer Random.Range excludes the upper bound, so this casts one of 1, 2, 3 or 4 to
			// a direction.
			_CurrentMoveDir=(MoveDirection)Random.Range(1,5);
		}


		switch(_CurrentMoveDir)
		{
			case MoveDirection.Left:_LeftMove(fDeltaTime);break;
			case MoveDirection.Right:_RightMove(fDeltaTime);break;
			case MoveDirection.Up:_UpMove(fDeltaTime);break;
			case MoveDirection.Down:_DownMove(fDeltaTime);break;
		}
    }

	/// <summary>
	/// Steps left by speed times delta, then tests whether the enemy is within one step plus
	/// POSTION_ERROR of the nearest node's center. Only near such a center is the next cell
	/// checked: a missing or obstacle cell stops the enemy exactly on the center and clears the
	/// direction. With speed 300 and delta 0.02 the window is 6 units plus the tolerance.
	/// </summary>
	private void _LeftMove(float fDeltaTime)
	{
		PeasPlayNode currentPlayNode=GetCurrentPeasPlayNode(_All_Play_Nodes);
		if(currentPlayNode==null)
		{
			return;
		}

		_SpeedX=-_Speed;

		float newX=this.transform.localPosition.x+_SpeedX*fDeltaTime;
		float newY=this.transform.localPosition.y;


		this.transform.localPosition=new Vector3(newX,newY,this.transform.localPosition.z);

		if (Vector3.Distance(this.transform.localPosition, currentPlayNode.m_Position) <= _Speed*fDeltaTime+PeasConfig.POSTION_ERROR)
		{
			// Grid x decreases to the left.
			PeasPlayNode leftTempNode=LC_Helper.GetPeasPlayNodeByXY(currentPlayNode.m_X-1,currentPlayNode.m_Y,_All_Play_Nodes);
			//障碍物不能通过
			if(leftTempNode==null||leftTempNode.m_NodeType==PeasNodeType.Obstacle)
			{
				this.transform.localPosition = currentPlayNode.m_Position;
				_CurrentMoveDir=MoveDirection.None;
				return;
			}
		}
	}

	/// <summary>
	/// Mirror of the left step: positive x velocity, and the blocking check looks at grid x + 1.
	/// </summary>
	private void _RightMove(float fDeltaTime)
	{
		PeasPlayNode currentPlayNode=GetCurrentPeasPlayNode(_All_Play_Nodes);
		if(currentPlayNode==null)
		{
			return;
		}

		_SpeedX=_Speed;

		float newX=this.transform.localPosition.x+_SpeedX*fDeltaTime;
		float newY=this.transform.localPosition.y;


		this.transform.localPosition=new Vector3(newX,newY,this.transform.localPosition.z);

		if (Vector3.Distance(this.transform.localPosition, currentPlayNode.m_Position) <= _Speed*fDeltaTime+PeasConfig.POSTION_ERROR)
		{
			PeasPlayNode rightTempNode=LC_Helper.GetPeasPlayNodeByXY(currentPlayNode.m_X+1,currentPlayNode.m_Y,_All_Play_Nodes);
			//障碍物不能通过
			if(rightTempNode==null||rightTempNode.m_NodeType==PeasNodeType.Obstacle)
			{
				this.transform.localPosition = currentPlayNode.m_Position;
				_CurrentMoveDir=MoveDirection.None;
				return;
			}
		}
	}

	/// <summary>
	/// Local y grows upward while grid y grows downward, so moving up adds to local y but checks
	/// the cell at grid y - 1.
	/// </summary>
	private void _UpMove(float fDeltaTime)
	{
		PeasPlayNode currentPlayNode=GetCurrentPeasPlayNode(_All_Play_Nodes);
		if(currentPlayNode==null)
		{
			return;
		}

		_SpeedY=_Speed;

		float newX=this.transform.localPosition.x;
		float newY=this.transform.localPosition.y+_SpeedY*fDeltaTime;


		this.transform.localPosition=new Vector3(newX,newY,this.transform.localPosition.z);


		if (Vector3.Distance(this.transform.localPosition, currentPlayNode.m_Position) <= _Speed*fDeltaTime+PeasConfig.POSTION_ERROR)
		{
			PeasPlayNode upTempNode=LC_Helper.GetPeasPlayNodeByXY(currentPlayNode.m_X,currentPlayNode.m_Y-1,_All_Play_Nodes);
			//障碍物不能通过
			if(upTempNode==null||upTempNode.m_NodeType==PeasNodeType.Obstacle)
			{
				this.transform.localPosition = currentPlayNode.m_Position;
				_CurrentMoveDir=MoveDirection.None;
				return;
			}
		}
	}

	/// <summary>
	/// Mirror of the up step: local y decreases and the check looks at grid y + 1.
	/// </summary>
	private void _DownMove(float fDeltaTime)
	{
		PeasPlayNode currentPlayNode=GetCurrentPeasPlayNode(_All_Play_Nodes);
		if(currentPlayNode==null)
		{
			return;
		}

		_SpeedY=-_Speed;

		float newX=this.transform.localPosition.x;
		float newY=this.transform.localPosition.y+_SpeedY*fDeltaTime;


		this.transform.localPosition=new Vector3(newX,newY,this.transform.localPosition.z);

		if (Vector3.Distance(this.transform.localPosition, currentPlayNode.m_Position) <= _Speed*fDeltaTime+PeasConfig.POSTION_ERROR)
		{
			PeasPlayNode downTempNode=LC_Helper.GetPeasPlayNodeByXY(currentPlayNode.m_X,currentPlayNode.m_Y+1,_All_Play_Nodes);
			//障碍物不能通过
			if(downTempNode==null||downTempNode.m_NodeType==PeasNodeType.Obstacle)
			{
				this.transform.localPosition = currentPlayNode.m_Position;
				_CurrentMoveDir=MoveDirection.None;
				return;
			}
		}
	}

	/// <summary>
	/// Linear scan for the node whose center is nearest this enemy's local position in 2D; the
	/// strict comparison keeps the earlier node on a tie. A null list yields null.
	/// </summary>
	public PeasPlayNode GetCurrentPeasPlayNode(List<PeasPlayNode> _All_Play_Nodes)
	{
		if(_All_Play_Nodes==null)
		{
			return null;
		}

		float distance=float.MaxValue;
		PeasPlayNode nearNode=_All_Play_Nodes[0];

		foreach(var tempPlayNode in _All_Play_Nodes)
		{
			float tempDis=Vector2.Distance(tempPlayNode.m_Position,this.transform.localPosition);

			if(tempDis<distance)
			{
				distance=tempDis;
				nearNode=tempPlayNode;
			}
		}

		return nearNode;
	}

	/// <summary>
	/// Converts a target position to a grid node and picks one axis toward it, the one with the
	/// larger cell gap, with ties going to the vertical axis. From (2,3), a target at (5,4) gives
	/// Right and one at (4,5) gives Down. The choice is applied only while the enemy has no
	/// direction, so it takes effect after a stop rather than mid-run.
	/// </summary>
	public void Move(Vector2 _localPos,List<PeasPlayNode> _All_Play_Nodes)
	{
		Vector3 localPos=new Vector3(_localPos.x,_localPos.y,this.transform.localPosition.z);
		PeasPlayNode toNode=LC_Helper.GetPeasPlayNodeByPosition(_All_Play_Nodes,localPos);
		if(toNode==null)
		{
			return;
		}


		PeasPlayNode currentNode=GetCurrentPeasPlayNode(_All_Play_Nodes);
		if(currentNode==null)
		{
			return;
		}


		float xDistance=Mathf.Abs(toNode.m_X-currentNode.m_X);
		float yDistance=Mathf.Abs(toNode.m_Y-currentNode.m_Y);

		if(xDistance==0&&yDistance==0)
		{
			return;
		}

		MoveDirection tempMoveDir=MoveDirection.None;
		if(xDistance>yDistance)
		{
			tempMoveDir=toNode.m_X>currentNode.m_X?MoveDirection.Right:MoveDirection.Left;
		}
		else
		{
			tempMoveDir=toNode.m_Y>currentNode.m_Y?MoveDirection.Down:MoveDirection.Up;
		}


		//移动方向固定，多通过障碍物判断，避免抖动
		if(_CurrentMoveDir==MoveDirection.None)
		{
			_CurrentMoveDir=tempMoveDir;
		}
	}
}
