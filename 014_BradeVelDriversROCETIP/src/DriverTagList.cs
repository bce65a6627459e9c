using System;
using System.Collections;							// For SortedList and ArrayList

namespace BradeVel.Drivers.ROC_ETIP
{
   #region DriverTagList
   /// <summary>
   /// Sorted list of driver tags that also keeps their creation order.
   /// </summary>
   /// <remarks>
   /// This class based on the .NET framework <i>SortedList</i> class. By using
   /// an internal <i>ArrayList</i>, it provides a common intrerface for driver
   /// tags, while providing functional support for Comserver driver tag editing.
   /// <p>The <i>GetByArrayIndex</i> method 
   /// is very important becuase it returns the driver tags in the order in 
   /// which they were created, as required for storing driver tags in Comserver
   /// configuration files.</p>
   /// </remarks> 
   public class DriverTagList : SortedList
   {
      #region Fields

      /// <summary>
      /// Holds the values in the order they were added, parallel to the sorted entries kept by the
      /// base class.
      /// </summary>
      private System.Collections.ArrayList m_ArrayList;
      #endregion

      #region Construction
      /// <summary>
      /// Constructor of the <i>DriverTagList</i> class.
      /// </summary>
      public DriverTagList(System.Collections.IComparer comparer) : base(comparer)
      {
         m_ArrayList = new ArrayList();
      }
      #endregion

      #region Comserver_Driver Methods
      /// <summary>
      /// (Overrides base class <i>this[]</i> mehtod) - Gets the value associated with the specified key.
      /// <p> </p>
      /// get: Gets the value associated with the specified key.
      /// </summary>
      /// <value>
      /// Parameter: <i>key</i> - The key whose value to get. (as an object)
      /// </value>
      public override object this[object key] 
      {
         get 
         {
            // The value for a key is read here without touching the creation-order list.
            return (base[key]);
         }
         set
         {
            if (ContainsKey(key))
            {
               int Pos = m_ArrayList.IndexOf(base[key]);
               base[key] = value;
               m_ArrayList[Pos] = value;
            }
            else
            {
               base[key] = value;
               m_ArrayList.Add(value);
            }
         }
      }

      /// <summary>
      /// (Overrides base class <i>Add()</i> mehtod) - Adds an element with the specified key and value into the Comserver_Driver.
      /// </summary>
      /// <remarks>
      /// This routine maintains a list of driver tags which are in their
      /// original sequential order.
      /// </remarks>
      public override void Add(object key, object value)
      {
        // The base add runs first so that a duplicate or null key throws before the value is
        // recorded, keeping the two lists in step.
        base.Add(key, value);
        m_ArrayList.Add(value);
      }

      /// <summary>
      /// (Overrides base class <i>Remove()</i> mehtod) - Removes the element with the specified key from the Comserver_Dirver.
      /// </summary>
      public override void Remove(object key)
      {
        // A missing key is ignored rather than reported.
        if (ContainsKey(key))
        {
          object Element = this[key];
          // Removes the first entry in creation order that equals this value, so the value must be
          // read before the base removal drops it.
          m_ArrayList.Remove(Element);
          base.Remove(key);
        } 
      }

      /// <summary>
      /// (Overrides base class <i>RemoveAt()</i> mehtod) - Removes the element at the specified key from the <i>Comserver_Driver</i>.
      /// </summary>
      public override void RemoveAt(int index)
      {
        // Here the index is the sorted position, not the creation position. The value is fetched
        // first because the base removal discards it.
        object Element = base.GetByIndex(index);
        m_ArrayList.Remove(Element);
        base.RemoveAt(index);
      }

      /// <summary>
      /// (Overrides the base class's <i>Clear()</i> method) - Removes all elements from the <i>Comserver_Driver<i>.
      /// </summary>
      public override void Clear()
      {
         base.Clear();
         // Both lists must be cleared together, or creation-order reads return tags that are no
         // longer in the sorted list.
         m_ArrayList.Clear();
      }
      #endregion

      #region Comserver_DriverTags methods
      /// <summary>
      /// (New) - replaces the key and value of an existing element, keeping its original position.
      /// </summary>
      public void Edit(object oldkey, object newkey, object value)
      {
         // Verify the old key exists.
         if (ContainsKey(oldkey))                  // Verify the old key exists.
         {
            // Save the current position of the old key.
            object OldValue = base[oldkey];
            int OldKeyPos = m_ArrayList.IndexOf(OldValue);

            // Remove the old key.
            Remove(oldkey);
            // Add the new key.
            try
            {
               base.Add(newkey, value);
            }
            catch
            {
               base.Add(oldkey, OldValue);
               m_ArrayList.Insert(OldKeyPos, OldValue);
               throw;
            }
            // Insert the value at the position of the old key.
            m_ArrayList.Insert(OldKeyPos, value);
         }
      }

      /// <summary>
      /// (New) - Allows for non-sorted access to the list of Driver Tags.
      /// </summary>
      /// <returns>
      /// Type: <i>object</i>
      /// </returns>
      public object GetByArrayIndex(int index) 
      {
         // The index counts in creation order, starting at zero. An index outside the list throws
         // ArgumentOutOfRangeException.
         return (m_ArrayList[index]);
      }
      #endregion
   }
   #endregion
}
