/*
 * Event data that carries the entity being handled, fixed when the arguments are built.
 */
using GallaTor.Objets.Core;

namespace GallaTor.Objets.Editions
{
	public sealed class EntityEventArgs<TEntity> : EventArgs
		where TEntity : IEntity
	{
		public EntityEventArgs(TEntity current) 
		{ 
			Current = current;
		}

		public TEntity Current { get; private set; }
	}


}
