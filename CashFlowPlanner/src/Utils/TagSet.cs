/*
 * Keeps a case-insensitive set of tag names, plus two views of it for binding. One is a
 * BindingList in insertion or user-moved order; the other is a sorted list, used when the
 * application settings order items alphabetically. The dictionary decides membership. The other
 * lists are created lazily, and once they exist every add and remove updates them too. Changes
 * raise OnAddTag or OnRemoveTag with the tag name, or with null for a bulk clear, and the set can
 * be parsed from or written to a delimited string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.ComponentModel;

using CashFlowPlanner.App;
using CashFlowPlanner.Model;

namespace CashFlowPlanner.Utils
{
	[Serializable]
	public class TagSet : SimpleOnChangeRaiser, IEquatable<TagSet>
	{
		private Dictionary<String, Object> m_dict;
		private BindingList<TagObject> m_TagObjectList;

		/// <summary>
		/// Created on first access with the ignore-case comparer, so 'Food' and 'food' are one tag.
		/// </summary>
		private Dictionary<String, Object> dict
		{
			get
			{
				if (m_dict == null)
					m_dict = new Dictionary<String, Object>(keyComparer);
				return m_dict;
			}
		}

		/// <summary>
		/// Static and shared by every TagSet; it holds no state beyond the comparison rule.
		/// </summary>
		[NonSerialized]
		private static IgnoreCaseComparer m_KeyComparer;

		private IgnoreCaseComparer keyComparer
		{
			get
			{
				if (m_KeyComparer == null)
					m_KeyComparer = new IgnoreCaseComparer ();
				return m_KeyComparer;
			}
		}

		[NonSerialized]
		private SortedList<String, TagObject> m_TagObjectListSortedA = new SortedList<String, TagObject> ();

		public TagSet ()
		{
		}

		public TagSet (TagSet tagsSource)
		{
			CopyFrom (tagsSource);
		}

		#region Sorting

		private bool isSorted ()
		{
			return CYRIDORApplication.TheInstance.Settings.EventTypesOrderBy == OrderByConsts.Alpha;
		}

		private void refillTagObjectListSortedA ()
		{
			if (m_TagObjectListSortedA == null)
				m_TagObjectListSortedA = new SortedList<String, TagObject> ();
			else if (m_TagObjectListSortedA.Count != 0)
				m_TagObjectListSortedA.Clear ();

			// Rebuilds from m_TagObjectList, so that list must already exist; TagObjectList
			// creates it before this is reached.
			foreach (TagObject to in m_TagObjectList)
				m_TagObjectListSortedA.Add (to.TagName, to);
		}

		private IList<TagObject> getTagObjectListSortedA ()
		{
			// An empty sorted list is treated as stale and refilled.
			if (m_TagObjectListSortedA == null || m_TagObjectListSortedA.Count == 0)
				refillTagObjectListSortedA ();
			return m_TagObjectListSortedA.Values;
		}

		#endregion

		#region Copy

		public void CopyFrom (TagSet tagsSource)
		{
			// Removes only the tags missing from the source, then adds all source tags. Tags
			// present in both raise no event, while each real difference raises one.
			if (!IsEmpty)
			{
				List<String> tagsToRemove = new List<String> ();
				foreach (String tag in TagCollection)
				{
					if (!tagsSource.ContainsTag (tag))
						tagsToRemove.Add (tag);
				}
				foreach (String tag in tagsToRemove)
				{
					RemoveTag (tag);
				}
			}

			foreach (String tag in tagsSource.TagCollection)
			{
				AddTag (tag);
			}

			// The object list is then replaced with the source's TagObjectList in its current
			// order (alphabetical when sorting is on), holding the same TagObject instances.
			if (m_TagObjectList == null)
				m_TagObjectList = new BindingList<TagObject> ();
			else
				m_TagObjectList.Clear ();

			if (m_TagObjectListSortedA != null)
				m_TagObjectListSortedA.Clear ();

			foreach (TagObject to in tagsSource.TagObjectList)
			{
				m_TagObjectList.Add (to);
			}
		}

		#endregion

		#region Add and Remove

		public void AddTags (TagSet tags)
		{
			foreach (String tag in tags.TagCollection)
			{
				AddTag (tag);
			}
		}

		public virtual void AddTag (String tag)
		{
			// The duplicate check ignores case: adding 'food' to a set holding 'Food' does nothing
			// and raises no event.
			if (!dict.ContainsKey(tag))
			{
				addTagNoEvent (tag);
				raiseOnAddTag (tag);
			}
		}

		protected void addTagNoEvent (String tag)
		{
			dict.Add (tag, null);

			TagObject to = new TagObject (tag);
			if (m_TagObjectList != null)
				m_TagObjectList.Add (to);
			// Lists that were never created are skipped; they are built from the dictionary on
			// first read.
			if (m_TagObjectListSortedA != null)
				m_TagObjectListSortedA.Add (tag, to);
		}		

		public virtual void RemoveTag (String tag)
		{
			removeTagNoEvent (tag);
			raiseOnRemoveTag (tag);
		}

		protected void removeTagNoEvent (String tag)
		{
			// The name as stored, since the lists below match it in its own letter case.
			tag = TagCollection.FirstOrDefault (t => keyComparer.Equals (t, tag)) ?? tag;
			dict.Remove (tag);
			if (m_TagObjectList != null)
				m_TagObjectList.Remove (new TagObject (tag));
			if (m_TagObjectListSortedA != null)
				m_TagObjectListSortedA.Remove (tag);
		}		
		
		public void Clear ()
		{
			dict.Clear ();
			if (m_TagObjectList != null)
				m_TagObjectList.Clear ();
			if (m_TagObjectListSortedA != null)
				m_TagObjectListSortedA.Clear ();
			
			// Null tells listeners that everything was removed at once.
			raiseOnRemoveTag (null);
		}

		#endregion

		#region Contains

		public virtual bool ContainsTag (String tag)
		{
			return dict.ContainsKey (tag);
		}

		public virtual bool ContainsAny (TagSet tags)
		{
			// An empty or null argument counts as a match.
			if (tags == null || tags.IsEmpty)
				return true;

			foreach (String tag in tags.TagCollection)
				if (ContainsTag (tag))
					return true;
			return false;
		}

		public virtual bool ContainsAll (TagSet tags)
		{
			// Vacuously true for an empty argument.
			if (tags.IsEmpty)
				return true;

			foreach (String tag in tags.TagCollection)
				if (!ContainsTag (tag))
					return false;
			return true;
		}

		#endregion

		#region Properties

		public bool IsEmpty
		{
			get
			{
				return dict.Count == 0;
			}
		}
		
		public int Count
		{
			get
			{
				return dict.Count;
			}
		}

        public ICollection<String> TagCollection
        {
            get
            {
                return dict.Keys;
            }
        }

		#endregion

		#region Parsing & toString

		public override string ToString ()
		{
			if (Count == 0)
				return String.Empty;

			StringBuilder sb = new StringBuilder ();
			foreach (String tag in TagCollection)
			{
				// Joins the tags in dictionary enumeration order with '; ', for example 'Food;
				// Rent'. Parse splits and trims this form back into the same tags.
				if (sb.ToString () != String.Empty)
					sb.Append ("; ");
				sb.Append (tag);
			}
			
			return sb.ToString ();
		}

		private static char[] delimiter = new char[]{';', ','};

		public int Parse (String str)
		{
			// Clear raises a null removal event before the new tags are added one by one, each
			// with its own event.
			Clear ();
			// At most 20 parts; anything past the 19th delimiter stays in the last tag. The
			// returned count includes blank parts that trim to empty, which add no tag.
			String[] words = str.Split (delimiter, 20, StringSplitOptions.RemoveEmptyEntries);
			foreach (String word in words)
			{
				if (word.Trim () != "")
					AddTag (word.Trim ());
			}
			return words.Length;
		}
		#endregion

		#region Tags list for ComboBox

		public static String NewTagItemText
		{
			get
			{
				return Res.Str (CultResources.STR_NewTag);
			}
		}
		
		public static String SelectTagItemText
		{
			get
			{
				return Res.Str (CultResources.STR_SelectItem);
			}
		}

		[NonSerialized]
		private List<string> m_TagListForDropDown;

		public List<String> TagListForDropDown
		{
			get
			{
				// The same list instance is refilled on each read, so an earlier result held by a
				// caller changes too. The select prompt comes first, then the tags in
				// TagObjectList order, then the new-tag item, so two tags give four entries.
				if (m_TagListForDropDown == null)
					m_TagListForDropDown = new List<string> ();
				else
					m_TagListForDropDown.Clear ();
				foreach (Utils.TagObject to in TagObjectList)
					m_TagListForDropDown.Add (to.ToString ());
				m_TagListForDropDown.Add (NewTagItemText);
				m_TagListForDropDown.Insert (0, SelectTagItemText);
				return m_TagListForDropDown;
			}
		}

		#endregion

		public IList<TagObject> TagObjectList
		{
			get
			{
				// Built lazily from the dictionary on first read, in key enumeration order.
				if (m_TagObjectList == null)
				{
					m_TagObjectList = new BindingList<TagObject> ();
					foreach (String tag in dict.Keys)
						m_TagObjectList.Add (new TagObject (tag));
				}
				// In alphabetical mode the sorted view is returned, so indexes refer to
				// alphabetical positions.
				if (isSorted ())
					return getTagObjectListSortedA ();
				return m_TagObjectList;
			}
		}

		#region Move tag

		public delegate void MoveTagHandler (int i_oldIndex, int i_newIndex);

		[field: NonSerialized]
		public event MoveTagHandler OnMoveTag;

		public bool MoveTag (int i_oldIndex, int i_newIndex)
		{
			// Moves are refused in alphabetical mode, for negative indexes and for equal indexes.
			// A new index past the end is refused next.
			if (!(i_oldIndex >= 0 && i_newIndex >= 0 && i_oldIndex != i_newIndex) || isSorted ())
				return false;
			if (!(i_newIndex < TagObjectList.Count))
				return false;

			TagObject to = TagObjectList [i_oldIndex];
			// Remove, then insert: moving index 0 to 2 in [A,B,C] gives [B,C,A].
			TagObjectList.RemoveAt (i_oldIndex);
			TagObjectList.Insert (i_newIndex, to);
			
			// The general change notice goes first, then the move-specific one with both indexes.
			raiseSomeChange();

			if (OnMoveTag != null)
				OnMoveTag (i_oldIndex, i_newIndex);

			return true;
		}

		#endregion

		public void RebindToContents ()
		{
			if (m_TagObjectList != null)
				BindingListUtil.Rebind<TagObject> (ref m_TagObjectList);
		}

		#region Events about adding & removing tags
		
		public delegate void TagSetHandler (String tag);

		[field: NonSerialized]
		public event TagSetHandler OnAddTag;
		
		[field: NonSerialized]
		public event TagSetHandler OnRemoveTag;
		
		// protected for TagFilter
		protected void raiseOnAddTag (String tag)
		{
			if (OnAddTag != null)
				OnAddTag (tag);
		}
		
		// protected for TagFilter
		protected void raiseOnRemoveTag (String tag)
		{
			if (OnRemoveTag != null)
				OnRemoveTag (tag);
		}
		#endregion


		#region IEquatable<TagSet> implementation

		public bool Equals (TagSet other)
		{
			// Equal counts and every tag of the other stored here, so containment holds both ways;
			// case is ignored. The stored tags are read, not a filter's ContainsAll.
			return this.Count == other.Count && other.TagCollection.All (dict.ContainsKey);
		}

		#endregion

		public void RaiseChange ()
		{
			raiseSomeChange ();
		}
	}

	[Serializable]
	internal class IgnoreCaseComparer : IEqualityComparer<String>, IComparer<String>
	{
		private StringComparer comparerImpl
		{
			get
			{
				// Ordinal and ignoring case, so no culture rules apply to tag names.
				return StringComparer.OrdinalIgnoreCase;
			}
		}
	
		public bool Equals(string x, string y)
		{
			return comparerImpl.Equals(x, y);
		}
		
		public int GetHashCode(string obj)
		{
			return comparerImpl.GetHashCode(obj);
		}

		public int Compare (string x, string y)
		{
			return comparerImpl.Compare (x, y);
		}
	}

	[Serializable]
	public class TagObject : IRebindable, IEquatable<TagObject>
	{
		public TagObject ()
		{
		}
		
		public TagObject (String tag)
		{
			m_tag = tag;
        }

        #region Members

        private String m_tag;

		public String TagName
		{ 
			get 
			{
				return m_tag;
			} 
			set
			{
				m_tag = value;
			}
		}

		#endregion

		public override String ToString ()
		{
			return m_tag;
		}
		
		public void RebindToContents ()
		{
		}

		public bool Equals (TagObject other)
		{
			// Exact, case-sensitive match, unlike the set's dictionary.
			return TagName == other.TagName;
		}
	}
}
