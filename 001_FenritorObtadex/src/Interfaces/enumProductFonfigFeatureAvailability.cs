/*
 * Three-way availability of a feature, where -1 means it is still pending.
 */
namespace Fenritor.Obtadex.Interfaces;

public enum enumProductFonfigFeatureAvailability
{
  FeaturePending = -1,
  FeatureUnavailable = 0,
  FeatureAvailable = 1
}
