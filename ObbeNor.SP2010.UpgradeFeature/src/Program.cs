/*
 * Finds the site-scoped SharePoint features under one site collection that need upgrading, logs
 * each one's current and definition versions, then upgrades it.
 */
using System;
using Microsoft.SharePoint;
namespace ObbeNor.SP2010.UpgradeFeature
{
 class Program
 {
  static void Main(string[] args)
  {
   using (SPSite site = new SPSite("http://portal.example/"))
   {
    // Passed as QueryFeatures' needsUpgrade argument and as Upgrade's force argument.
    bool installOnChildren = true;
    foreach (SPFeature feature in
     site.QueryFeatures(SPFeatureScope.Site, installOnChildren))
    {
     Console.WriteLine("Upgrading feature {0} from version {1} to version {2}", 
      feature.Definition.DisplayName, feature.Version, feature.Definition.Version);
     feature.Upgrade(installOnChildren);
    }
   }
  }
 }
}
