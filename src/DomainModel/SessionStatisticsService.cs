/*
 * Records one SessionStatistics row for each service instance, counting listing and want
 * additions, edits and deletions made during the run. The constructor creates the row, stamps its
 * start time and saves it. Each Register method then bumps one counter and saves right away, so
 * the stored row is current after every call. Each kind of event has a plain counter and a second
 * counter with its own method. Edits are counted once per object id for each instance, tracked in
 * dictionaries that start empty. CloseSession and RecordNumberOfInvalidUploadables refresh the
 * invalid totals from the listings and wants models, and RemoveOldLogEntries deletes older rows.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using HomeBase.DataModel.Xpo;

namespace HomeBase.DomainModel
{
   public class SessionStatisticsService : BaseService<SessionStatistics>
   {
      private readonly SessionStatistics _currentSessionStats;
      /// <summary>
      /// The four dictionaries act as sets of oids already counted in this instance; the key and
      /// value are both the oid.
      /// </summary>
      private readonly Dictionary<int, int> _editedListings = new Dictionary<int, int>();
      private readonly Dictionary<int, int> _editedListingsBelravel = new Dictionary<int, int>();
      private readonly Dictionary<int, int> _editedWants = new Dictionary<int, int>();
      private readonly Dictionary<int, int> _editedWantsBelravel = new Dictionary<int, int>();
     
      public SessionStatisticsService(Session attachToSession)
         : base(attachToSession)
      {
         // The row is created and saved at construction, so every later Register call updates this
         // same row rather than creating another.
         _currentSessionStats = CreateNew();
         _currentSessionStats.SessionStarted = DateTime.Now;
         _currentSessionStats.Save();
      }

      protected override string GetPrimaryEventKey()
      {
         return "SESSIONSTATISTICS";
      }

      public void RemoveOldLogEntries(DateTime dateToClearOlderThan)
      {
         // Filters SessionStatistics out of this service's items by TrackAdded strictly earlier
         // than the cutoff; entries at exactly the cutoff are kept.
         XPCollection<SessionStatistics> oldEntries = new XPCollection<SessionStatistics>(this.RawItems, new BinaryOperator("TrackAdded", dateToClearOlderThan, BinaryOperatorType.Less));
         // Deletes every matched row in one call through the service's session.
         Session.Delete(oldEntries);
      }

      public void RegisterNewListing()
      {
         if (_currentSessionStats != null)
         {
            _currentSessionStats.ListingsAdded += 1;
            _currentSessionStats.Save();
         }
      }

      public void RegisterNewListingOnBelravel()
      {
         if (_currentSessionStats != null)
         {
            _currentSessionStats.ListingsAddedBelravel += 1;
            _currentSessionStats.Save();
         }
      }

      public void RegisterEditedListing(int oid)
      {
         // The oid check counts repeat edits once: edits to oids 5, 5 and 7 raise ListingsEdited
         // by 2. A new service instance starts with empty sets, so edits are counted again.
         if (_currentSessionStats != null && !_editedListings.ContainsKey(oid) )
         {
            _editedListings.Add(oid, oid);

            _currentSessionStats.ListingsEdited += 1;
            _currentSessionStats.Save();
         }
      }

      public void RegisterEditedListingOnBelravel(int oid)
      {
         if (_currentSessionStats != null && !_editedListingsBelravel.ContainsKey(oid))
         {
            _editedListingsBelravel.Add(oid, oid);

            _currentSessionStats.ListingsEditedBelravel += 1;
            _currentSessionStats.Save();
         }
      }

      public void RegisterDeletedListing()
      {
         if (_currentSessionStats != null)
         {
            _currentSessionStats.ListingsDeleted += 1;
            _currentSessionStats.Save();
         }
      }

      public void RegisterDeletedListingOnBelravel()
      {
         if (_currentSessionStats != null)
         {
            _currentSessionStats.ListingsDeletedBelravel += 1;
            _currentSessionStats.Save();
         }
      }



      public void RegisterNewWant()
      {
         if (_currentSessionStats != null)
         {
            _currentSessionStats.WantsAdded += 1;
            _currentSessionStats.Save();
         }
      }

      public void RegisterNewWantOnBelravel()
      {
         if (_currentSessionStats != null)
         {
            _currentSessionStats.WantsAddedBelravel += 1;
            _currentSessionStats.Save();
         }
      }

      public void RegisterEditedWant(int oid)
      {
         // Uses its own dictionary, separate from listings, so a want and a listing with the same
         // oid are each counted once.
         if (_currentSessionStats != null && !_editedWants.ContainsKey(oid) )
         {
            _editedWants.Add(oid, oid);

            _currentSessionStats.WantsEdited += 1;
            _currentSessionStats.Save();
         }
      }


      public void RegisterEditedWantOnBelravel(int oid)
      {
         if (_currentSessionStats != null && !_editedWantsBelravel.ContainsKey(oid))
         {
            _editedWantsBelravel.Add(oid, oid);

            _currentSessionStats.WantsEditedBelravel += 1;
            _currentSessionStats.Save();
         }
      }


      public void RegisterDeletedWant()
      {
         if (_currentSessionStats != null)
         {
            _currentSessionStats.WantsDeleted += 1;
            _currentSessionStats.Save();
         }
      }

      public void RegisterDeletedWantOnBelravel()
      {
         if (_currentSessionStats != null)
         {
            _currentSessionStats.WantsDeletedBelravel += 1;
            _currentSessionStats.Save();
         }
      }

      /// <summary>
      /// Overwrites the invalid totals with fresh values from the models rather than adding to
      /// them.
      /// </summary>
      public void RecordNumberOfInvalidUploadables()
      {
         if (_currentSessionStats != null)
         {
            SetInvalidCount();
            _currentSessionStats.Save();
         }
      }

      public void CloseSession()
      {
         // When the session is disconnected nothing is written, so SessionEnded and the final
         // invalid totals stay as last saved.
         if (_currentSessionStats != null && Session.IsConnected)
         {
            SetInvalidCount();
            _currentSessionStats.SessionEnded = DateTime.Now;
            _currentSessionStats.Save();
         }
      }

      /// <summary>
      /// Reads current totals from the listings and wants models and does not save; each caller
      /// saves afterwards.
      /// </summary>
      private void SetInvalidCount()
      {
         _currentSessionStats.ListingsInvalid = HomeBaseApp.Model.Listings.GetNumberOfInvalidListings();
         _currentSessionStats.WantsInvalid = HomeBaseApp.Model.Wants.GetNumberOfInvalidWants();
      }
   }



}
