/*
 * Filters events by tag. Besides its selected tags, it tracks whether the empty tag (events with
 * no tag) is selected and whether the full set of plan tags is selected; full selection makes
 * every Contains query succeed. It subscribes to the plan-wide AllTags set, so tags added or
 * removed there flow into the filter. Switching full selection on or off raises one event with a
 * null tag. Null, '' and the localized no-tag text all count as the same empty tag.
 */
using System;
using System.Collections.Generic;

namespace CashFlowPlanner.Utils
{
	[Serializable]
	public class TagFilter : TagSet
	{
		private TagSet m_AllTags;
		
		public static String StrAllTags
		{
			get { return Res.Str (CultResources.STR_TagsAll);}
		}
		
		public static String StrNoTag
		{
			get { return Res.Str (CultResources.STR_TagEmpty);}
		}

		public TagFilter ()
		{
		}
		
		public TagSet AllTags
		{
			get
			{
				return m_AllTags;
			}
			set
			{
				// The handlers leave the set assigned before, so each change arrives once.
				if (m_AllTags != null)
				{
					m_AllTags.OnAddTag -= new TagSetHandler (m_AllTags_OnAddTag);
					m_AllTags.OnRemoveTag -= new TagSetHandler (m_AllTags_OnRemoveTag);
				}
				m_AllTags = value;
				m_AllTags.OnAddTag += new TagSetHandler (m_AllTags_OnAddTag);
				m_AllTags.OnRemoveTag += new TagSetHandler (m_AllTags_OnRemoveTag);
				// With full selection on, the newly assigned tag set is copied in without raising
				// events.
				if (m_hasFullTags)
				{
					addAllTagsNoEvents ();
				}
			}
		}

		private bool m_hasFullTags = true;
		/// <summary>
		/// Include the full tag collection defined for the plan
		/// </summary>
		public bool HasFullTags
		{
			get
			{
				return m_hasFullTags;
			}
			set
			{
				if (m_hasFullTags != value)
				{
					m_hasFullTags = value;
					if (m_hasFullTags)
					{
						addAllTagsNoEvents ();
						// A null tag signals the bulk change to listeners.
						raiseOnAddTag (null);
					}
					else
					{
						// Clearing full selection removes every plan tag but leaves m_hasEmptyTag
						// as it was.
						removeAllTagsNoEvents ();
						raiseOnRemoveTag (null);
					}
				}
			}
		}

        // To fire only one update event when adding/removing all tags. 
        private void addAllTagsNoEvents()
        {
            // Selecting all tags also selects the empty tag, keeping HasFullTags consistent with
            // autoUpdateHasFullTags.
            m_hasEmptyTag = true;
            foreach (String tag in AllTags.TagCollection)
                if (!(base.ContainsTag (tag)))
                    addTagNoEvent (tag);
        }

        private void removeAllTagsNoEvents()
        {
            foreach (String tag in AllTags.TagCollection)
                removeTagNoEvent (tag);
        }

        private bool m_hasEmptyTag = true;
        /// <summary>
        /// Include empty tag (which means that tag is not defined for the event)
        /// </summary>
        public bool HasEmptyTag
        {
            get{return m_hasEmptyTag;}
            set
            {
                if (m_hasEmptyTag != value)
                {
                    m_hasEmptyTag = value;
                	autoUpdateHasFullTags ();
                	if (m_hasEmptyTag)
                    	raiseOnAddTag (StrNoTag);
               		else
                    	raiseOnRemoveTag (StrNoTag);
                }
            }
        }

		private void autoUpdateHasFullTags ()
		{
			// Full selection needs as many selected tags as the plan has and the empty tag
			// selected. For example, 3 of 3 plan tags plus empty gives true, while 3 of 3 without
			// empty gives false. Counts are compared, not names.
			if (Count == m_AllTags.Count && m_hasEmptyTag)
				m_hasFullTags = true;
			else
				m_hasFullTags = false;
		}
		
		private bool isEmptyTagStr (String tag)
		{
			// Each of these strings goes to HasEmptyTag instead of the stored set.
			return (tag == null || tag == "" || tag == StrNoTag);
		}

		#region Add & Remove
		
		public override void AddTag (String tag)
		{
			if (isEmptyTagStr (tag))
			{
				HasEmptyTag = true;
			}
			else
			{
				// base.AddTag raises OnAddTag only for a tag not yet present, and listeners run
				// before full selection is recomputed.
				base.AddTag (tag);
				autoUpdateHasFullTags ();
			}
		}
		
		public override void RemoveTag (String tag)
		{
			if (isEmptyTagStr (tag))
			{
				HasEmptyTag = false;
			}
			else
			{
				removeTagNoEvent (tag);
				autoUpdateHasFullTags ();
				// Unlike AddTag, the event here follows the recount, and it is raised even when
				// the tag was not present.
				raiseOnRemoveTag (tag);
			}
		}
		
		#endregion

		#region Contains
		
		public override bool ContainsTag (String tag)
		{
			// Full selection short-circuits every query, including tags that are not in the plan.
			if (this.HasFullTags)
				return true;
			
			if (isEmptyTagStr (tag))
			{
				return m_hasEmptyTag;
			}
			else
			{
				return base.ContainsTag (tag);
			}
		}

		public override bool ContainsAny (TagSet tags)
		{
			if (this.HasFullTags)
				return true;
			
			// An item with no tags matches only when the empty tag is selected.
			if (tags == null || tags.IsEmpty)
			{
				return m_hasEmptyTag;
			}
			else
			{
				foreach (String tag in tags.TagCollection)
					if (base.ContainsTag (tag))
						return true;
				return false;
			}
		}
		
		public override bool ContainsAll (TagSet tags)
		{
			if (this.HasFullTags)
				return true;
			
			// An untagged item passes only with the empty tag selected; otherwise every one of its
			// tags must be selected.
			if (tags.IsEmpty)
			{
				return m_hasEmptyTag;
			}
			else
			{
				foreach (String tag in tags.TagCollection)
					if (!base.ContainsTag (tag))
						return false;
				return true;
			}
		}

		#endregion
		
		private void m_AllTags_OnAddTag(String tag)
		{
			this.AddTag(tag);
		}
		
		private void m_AllTags_OnRemoveTag(String tag)
		{
			// Null: the plan's tags were cleared at once; those no longer in it leave this filter,
			// and the empty tag stays as selected.
			if (tag == null)
			{
				// Copied first because RemoveTag changes the collection being walked.
				foreach (String t in new List<String> (TagCollection))
					if (!m_AllTags.ContainsTag (t))
						this.RemoveTag(t);
			}
			else
				this.RemoveTag(tag);
		}

		#region Copy
		
		public void CopyFrom (TagFilter other)
		{
            if (this == other)
                return;
			
			base.CopyFrom (other);
			// The flags are copied directly after the tags, so the copy's full and empty selection
			// match the source rather than a recount.
			m_hasEmptyTag = other.m_hasEmptyTag;
			m_hasFullTags = other.m_hasFullTags;
		}
		
		#endregion
	}
}
