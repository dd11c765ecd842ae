/*
 * Holds fixed identifiers for the project's object types, each a UAManagedCore.NodeId built once
 * from two fixed numbers and shared as a read-only static field, so code can refer to a type
 * without searching for it by name.
 */
using FTOptix.CoreBase;
using FTOptix.HMIProject;
using FTOptix.Store;
using FTOptix.Core;
using FTOptix.NetLogic;
using FTOptix.UI;
using FTOptix.CommunicationDriver;
namespace EmbeddedEdgeComputeModule1_4
{
public static class ObjectTypes
{
/// <summary>
/// Other code in this document opens this dialog through its browse name string, not through this
/// identifier.
/// </summary>
public static readonly UAManagedCore.NodeId LoginPasswordExpiredDialog = new UAManagedCore.NodeId(50034, 2);
public static readonly UAManagedCore.NodeId Login = new UAManagedCore.NodeId(2702, 2);
public static readonly UAManagedCore.NodeId Alarms_Trends = new UAManagedCore.NodeId(50014, 2);
public static readonly UAManagedCore.NodeId MainWindow = new UAManagedCore.NodeId(31083, 2);
public static readonly UAManagedCore.NodeId Proofing = new UAManagedCore.NodeId(50019, 2);
public static readonly UAManagedCore.NodeId DataVisualization = new UAManagedCore.NodeId(49702, 2);
public static readonly UAManagedCore.NodeId LoginForm = new UAManagedCore.NodeId(49650, 2);
public static readonly UAManagedCore.NodeId Logout = new UAManagedCore.NodeId(49653, 2);
public static readonly UAManagedCore.NodeId LoginChangePasswordForm = new UAManagedCore.NodeId(49767, 2);
}
}
