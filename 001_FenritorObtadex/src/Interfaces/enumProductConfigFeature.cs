/*
 * Two product configuration features: a free license and a bought license.
 */
namespace Fenritor.Obtadex.Interfaces;

public enum enumProductConfigFeature
{
  FeatureFreeLicense,
  FeatureBuyLicense
}
