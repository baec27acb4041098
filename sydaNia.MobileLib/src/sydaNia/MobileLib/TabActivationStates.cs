/*
 * Which tab pages are enabled: project only, project and protocol, or all.
 */
namespace sydaNia.MobileLib
{
  public enum TabActivationStates { ProjectOnly, ProjectAndProtocol, All }
}
