using UnityEngine;

namespace tk2dRuntime
{
		/// <summary>
		/// If SpriteCollectionData components implement this interface, they will get ForceBuild
		/// calls during the atlas build stage of tk2dSpriteCollectionBuilder.
		/// 
		/// Used also to determine resource dependencies.
		/// </summary>
		public interface ISpriteCollectionForceBuild
		{
			/// <summary>
			/// True when this object depends on the given collection.
			/// </summary>
			bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
			void ForceBuild();
		}
}
