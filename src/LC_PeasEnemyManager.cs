/*
 * Singleton that owns the list of live enemies. InitEnemyNode stores the grid and spawns the
 * starting count; OnUpdate then runs every enemy's logic and adds a batch on a fixed interval.
 * Spawning picks random grid cells, rejecting missing cells, obstacles and the player's current
 * node, and builds each enemy on a pooled object with a fresh component. Enemies leave the list
 * through RemoveEnemy or Clean, and both return their objects to the pool. Both entry points do
 * nothing until the game player exists and is a LC_PeasGamePlayer.
 */
using UnityEngine;
using System.Collections.Generic;

public class LC_PeasEnemyManager
{
	private static LC_PeasEnemyManager instance;
	public static LC_PeasEnemyManager Instance 
	{
		get
		{
			if(instance==null)
			{
				instance=new LC_PeasEnemyManager();
			}
			return instance;
		}
	}
	private LC_PeasGamePlayer _kPeasGamePlayer;

	public List<LC_PeasEnemy> m_EnemyList=new List<LC_PeasEnemy>();

	private List<PeasPlayNode> _All_Play_Nodes;

	private float _TimeCount;

	public void OnUpdate(float _dt)
	{
		if(ClientAPP.Instance.m_kGamePlayer==null)
		{
			return;
		}

		// The player is cached on first success; later calls reuse it without looking at ClientAPP
		// again.
		if (_kPeasGamePlayer == null)
		{
			_kPeasGamePlayer =ClientAPP.Instance.m_kGamePlayer as LC_PeasGamePlayer;
		}

		if (_kPeasGamePlayer == null)
		{
			return;
		}


		// Enemies update before the spawn check, so a batch created in this call first moves on
		// the next one.
		_UpdateEnemy(_dt);


		_TimeCount+=_dt;
		//增加敌机
		if(_TimeCount>=PeasConfig.PEAS_ENEMY_REFRESH_TIME)
		{
			_TimeCount=0;

			_CreateEnemyByCount(PeasConfig.PEAS_ENEMY_REFRESH_COUNT);
		}
	}

	private void _UpdateEnemy(float dt)
	{
		// Index loop because an enemy can remove itself from this list inside UpdateLogic, and
		// foreach would throw on that change. Last to first, so that removal skips no other enemy.
		for(int i=m_EnemyList.Count-1;i>=0;i--)
		{
			var kEnemy=m_EnemyList[i];
			kEnemy.UpdateLogic(dt);
		}
	}

	public void InitEnemyNode(List<PeasPlayNode> _All_Play_Nodes)
	{
		if(ClientAPP.Instance.m_kGamePlayer==null)
		{
			return;
		}

		if (_kPeasGamePlayer == null)
		{
			_kPeasGamePlayer =ClientAPP.Instance.m_kGamePlayer as LC_PeasGamePlayer;
		}

		if (_kPeasGamePlayer == null)
		{
			return;
		}

		this._All_Play_Nodes=_All_Play_Nodes; 

		// No enemies are spawned without a grid.
		if(_All_Play_Nodes==null)
		{
			return;
		}


		_CreateEnemyByCount(PeasConfig.PEAS_ENEMY_INIT_COUNT);
	}

	private void _CreateEnemyByCount(int _NeedCount)//根据数量生成敌机
	{


		// Grid coordinates range from 0 to MAX-1. A rejected cell decrements i so the slot is
		// retried, and the loop ends only after _NeedCount enemies are placed.
		for(int i=0;i<_NeedCount;i++)
		{
			int _XX=Random.Range(0,PeasConfig.X_MAX_COUNT);
			int _YY=Random.Range(0,PeasConfig.Y_MAX_COUNT);

			PeasPlayNode node=LC_Helper.GetPeasPlayNodeByXY(_XX,_YY,_All_Play_Nodes);

			//敌机不能刷在障碍物上和玩家位置
			if(node==null||node.m_NodeType==PeasNodeType.Obstacle)
			{
				i--;
				continue;
			}

			// Compares node references, so the player's nearest node must come from this same
			// list.
			if(node==_kPeasGamePlayer.GetCurrentPeasPlayNode(_All_Play_Nodes))
			{
				i--;
				continue;
			}

			_CreateEnemy(node.m_Position,node.m_X,node.m_Y);
		}
	}

	private void _UpdateCreateEnemy(float _dt)
	{
		_TimeCount+=_dt;
		if(_TimeCount>=PeasConfig.PEAS_GOLD_REFRESH_TIME)
		{
			_TimeCount=0;
			for(int i=0;i<PeasConfig.PEAS_GOLD_REFRESH_COUNT;i++)
			{
				List<PeasPlayNode> allNoneNode=LC_Helper.GetPeasPlayNodesByType(PeasNodeType.None,_All_Play_Nodes);

				if(allNoneNode.Count<=0)
				{
					continue;
				}
			}
		}
	}

	//根据给定的坐标生成敌机
	private void _CreateEnemy(Vector3 _pos,int _X,int _Y)
	{
		if(_kPeasGamePlayer==null)
		{
			return;
		}

		GameObject go=UT_PrefabPoolManager.Instance.Alloc(UT_PrefabPoolManager.PrefabType.PT_MODEL,"PeasMonster") as GameObject;
		// Parented beside the player so both share one local coordinate space, which the distance
		// checks rely on.
		go.transform.parent=_kPeasGamePlayer.transform.parent;
		go.transform.localPosition=_pos;

		// A pooled object can carry the component from an earlier use; it is destroyed and a new
		// one added so that speed, timer and direction start from their defaults.
		LC_PeasEnemy kEnemy=go.GetComponent<LC_PeasEnemy>();
		if(kEnemy!=null)
		{
			GameObject.Destroy(kEnemy);
			kEnemy=null;

		}

		kEnemy=go.AddComponent<LC_PeasEnemy>();


		if (kEnemy != null)
		{
			// Init runs after localPosition is set because it places the creation effect there;
			// grid data is assigned after Init.
			kEnemy.Init();
			kEnemy.m_X=_X;
			kEnemy.m_Y=_Y;
			kEnemy.SetAllPlayNode(_All_Play_Nodes);
			m_EnemyList.Add(kEnemy);
		}
	}

	public void Reset () {
		Clean();	
	}
	#region 清理数据
	/// <summary>
	/// Returns every enemy object to the pool, then empties the list; the grid and the spawn timer
	/// are kept.
	/// </summary>
	public void Clean()
	{
	

		for(int i=0;i<m_EnemyList.Count;i++){
			UT_PrefabPoolManager.Instance.Dealloc(UT_PrefabPoolManager.PrefabType.PT_MODEL,m_EnemyList[i].gameObject,true);
		}

		m_EnemyList.Clear();
	}
	#endregion

	public void RemoveEnemy(LC_PeasEnemy _enemy)
	{
		if(_enemy==null)
		{
			return;
		}

		m_EnemyList.Remove(_enemy);

		UT_PrefabPoolManager.Instance.Dealloc(UT_PrefabPoolManager.PrefabType.PT_MODEL,_enemy.gameObject,true);
	}

	/// <summary>
	/// Removes only the first enemy at that cell; the break leaves the loop before the enumerator
	/// sees the changed list.
	/// </summary>
	public void RemoveEnemy(int _XX,int _YY)
	{
		foreach (var kEnemy in m_EnemyList)
		{
			if(kEnemy.m_X==_XX&&kEnemy.m_Y==_YY)
			{
				RemoveEnemy(kEnemy);
				break;
			}
		}
	}

	/// <summary>
	/// States other than Normal and CanEat leave the enemies untouched.
	/// </summary>
	public void ChangeAllEnemyState(EnemyState _state)
	{
		foreach (var kEnemy in m_EnemyList)
		{
			if(_state==EnemyState.Normal)
			{
				kEnemy.ChangeNormal();
			}
			else if(_state==EnemyState.CanEat)
			{
				kEnemy.ChangeCanEat();
			}
		}
	}
}
