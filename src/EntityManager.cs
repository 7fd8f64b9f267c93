/*
 * Lazily created singleton registry that maps IDs to entities; MessageDispatcher finds receivers
 * through it.
 */
using UnityEngine;
using System.Collections.Generic;

public class EntityManager
{
	private static EntityManager instance;

	private Dictionary<int,BaseGameEntity> entityMap = new Dictionary<int,BaseGameEntity>();

	public static EntityManager Instance()
	{
		if(instance == null)
		{
			instance = new EntityManager();
		}
		return instance;
	}

	public void RegisterEntity(BaseGameEntity entity)
	{
		// Registering a second entity with the same ID replaces the first.
		entityMap[entity.ID()] = entity;
	}

	public BaseGameEntity GetEntityFromID(int id)
	{
		BaseGameEntity entity;
		// A destroyed entity compares equal to null.
		if(entityMap.TryGetValue(id, out entity) && entity != null)
		{
			return entity;
		}
		return null;
	}

	public void RemoveEntity(BaseGameEntity entity)
	{
		BaseGameEntity old;
		// Removes the entry only if it is this same entity, so removing a replaced entity leaves
		// its successor registered.
		if(entityMap.TryGetValue(entity.ID(), out old) && old == entity)
		{
			entityMap.Remove(entity.ID());
		}
	}

	public void RmoveAllEntity()
	{
		entityMap.Clear();
	}
}
