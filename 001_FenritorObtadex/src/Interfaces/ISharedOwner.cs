/*
 * Gives read-only access to four shared collections: counters, lists, free values and forms.
 */
namespace Fenritor.Obtadex.Interfaces;

public interface ISharedOwner
{
  SharedCounters Counters { get; }

  SharedListsCollection Lists { get; }

  SharedFrees Frees { get; }

  SharedForms Forms { get; }
}
