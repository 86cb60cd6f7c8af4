using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace OBTEditor
{
/// <summary>
/// Menu entry for the CPRI/OBSAI BERT under Mobile xHaul. It is offered on any transport module.
/// </summary>
internal class CpriBertApplicationType : ApplicationCommandType
{
	public CpriBertApplicationType() : base()
	{
		// The tag must match the one set by CpriBertApplication, because this type creates that
		// command. The menu name here can differ from the command's own name.
		this.m_CommandTag = "CpriBERT";
		this.m_Group = "Mobile xHaul";
		this.m_CommandName = "CPRI/OBSAI BERT";
		this.m_CommandIcon = "Applications\\CPRI\\BERT\\icon.png";
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		return OBTEditor.Transport.isTransportModule(module);
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.CpriBertApplication(editor, parent);
	}
}
/// <summary>
/// A CPRI BERT step with timed or manual run and the shared transport judgements.
/// </summary>
internal class CpriBertApplication : OBTEditor.TpApplicationCommand
{
	public CpriBertApplication(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		// OTNOnly12A together with m_IDOTN and m_NameOTN gives this test a second instrument ID
		// with OTN added. The plain ID and name still apply when OTN is off.
		this.m_OTNMode = OBTEditor.TpApplicationCommand.OTNMode.OTNOnly12A;
		this.m_SingleMode = OBTEditor.TpApplicationCommand.SingleMode.Single;
		// The instrument test ID sent to the test set. With OTN enabled, m_IDOTN is used instead.
		this.m_ID = "TP-BERT-CPRI";
		this.m_Name = "CPRI BERT";
		this.m_IDOTN = "TP-BERT-CPRI-OTN";
		this.m_NameOTN = "CPRI +OTN BERT";
		// <DUR> is filled with the step duration for timed runs. Tests that only allow AutoRun set
		// no duration command.
		this.DurationSCPI = "MEAS:SET:SDUR <DUR>";
		this.RunModes = OBTEditor.StartCommand.TimedRun | OBTEditor.StartCommand.ManualRun;
		this.m_CommandTag = "CpriBERT";
		this.m_CommandName = "CPRI/OBSAI BERT";
		this.m_CommandIcon = "Applications\\CPRI\\BERT\\icon.png";
		// Called last in the constructor so the resource list is built from the transport modules
		// after the base has stored the editor. Moving it above the field assignments would still
		// work, because it reads only m_Editor.
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		// Re-queries the module manager whenever the module selection changes, so
		// AvailableResourcesTP only lists ports on transport modules that are currently selected.
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransportModules());
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}
}
/// <summary>
/// The CPRI pass-through menu entry, limited to 10G transport modules.
/// </summary>
internal class CpriPassThroughApplicationType : ApplicationCommandType
{
	public CpriPassThroughApplicationType() : base()
	{
		this.m_CommandTag = "CpriPassThrough";
		this.m_Group = "Mobile xHaul";
		this.m_CommandName = "CPRI P.Thru";
		this.m_CommandIcon = "Applications\\CPRI\\PassThrough\\icon.png";
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.CpriPassThroughApplication(editor, parent);
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		return OBTEditor.Transport.isTransport10GModule(module);
	}
}
internal class CpriPassThroughApplication : OBTEditor.TpApplicationCommand
{
	public CpriPassThroughApplication(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		this.m_ID = "TP-PASS-CPRI";
		this.m_Name = "CPRI P.Thru";
		this.DurationSCPI = "MEAS:SET:SDUR <DUR>";
		this.RunModes = OBTEditor.StartCommand.TimedRun | OBTEditor.StartCommand.ManualRun;
		this.m_CommandTag = "CpriPassThrough";
		this.m_CommandName = "CPRI P.Thru";
		this.m_CommandIcon = "Applications\\CPRI\\PassThrough\\icon.png";
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransport10GModules());
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}

	/// <summary>
	/// The base checks run first and an empty string means valid. Only after they pass is the port
	/// count checked: a pass-through needs exactly two selected ports, one in and one out, so 1 or
	/// 3 ports both fail.
	/// </summary>
	public override string validateCommand()
	{
		string result = base.validateCommand();
		if (result != "")
		{
			return result;
		}
		// Counts all selected resources across modules. A value of 0 also gives the two-port
		// error.
		if (this.countSelectedResources() != 2)
		{
			return this.validationError(Translator.ResourceMngr.GetString("TwoPortError"));
		}
		return "";
	}
}
/// <summary>
/// The eCPRI/RoE BERT menu entry, offered on any transport module.
/// </summary>
public class RoEBertApplicationType : ApplicationCommandType
{
	public RoEBertApplicationType() : base()
	{
		this.m_CommandTag = "RoEBERT";
		this.m_Group = "Mobile xHaul";
		this.m_CommandName = "eCPRI/RoE BERT";
		this.m_CommandIcon = "Applications\\CPRI\\RoeBERT\\icon.png";
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		return OBTEditor.Transport.isTransportModule(module);
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.RoEBertApplication(editor, parent);
	}
}
public class RoEBertApplication : OBTEditor.TpApplicationCommand
{
	public RoEBertApplication(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		this.m_OTNMode = OBTEditor.TpApplicationCommand.OTNMode.None;
		this.m_SingleMode = OBTEditor.TpApplicationCommand.SingleMode.Single;
		// Allows both single and multi mode. OTN is off explicitly, so no OTN ID is given.
		this.m_MultiMode = OBTEditor.TpApplicationCommand.MultiMode.Multi;
		this.m_ID = "TP-BERT-RoE";
		this.m_Name = "RoE BERT";
		this.DurationSCPI = "MEAS:SET:SDUR <DUR>";
		this.RunModes = OBTEditor.StartCommand.TimedRun | OBTEditor.StartCommand.ManualRun;
		this.m_CommandTag = "RoEBERT";
		this.m_CommandName = "eCPRI/RoE BERT";
		this.m_CommandIcon = "Applications\\CPRI\\RoeBERT\\icon.png";
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransportModules());
	}

	public override ObservableCollection<OBTEditor.Action> getActions()
	{
		// Four ports and sixteen streams per port can be addressed by the MAC and IPv4 actions.
		return OBTEditor.Ethernet.commonEthernetActions(this.m_Editor, 4, 16);
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}
}
/// <summary>
/// The Device Test group's No Frame entry.
/// </summary>
internal class NoFrameApplicationType : ApplicationCommandType
{
	public NoFrameApplicationType() : base()
	{
		this.m_CommandTag = "NoFrame";
		this.m_Group = "Device Test";
		this.m_CommandName = "No Frame";
		this.m_CommandIcon = "Applications\\DeviceTest\\NoFrame\\icon.png";
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		// The module filter for the menu uses the 10G check that also allows 40G/100G. The
		// command's resource list comes from getTransport40G100GModules.
		return OBTEditor.Transport.is10GModuleTypesWith40G100G(module);
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.NoFrameApplication(editor, parent);
	}
}
internal class NoFrameApplication : OBTEditor.TpApplicationCommand
{
	public NoFrameApplication(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		this.m_ID = "TP-NOFRAME-DEVICE";
		this.m_Name = "No Frame";
		this.DurationSCPI = "MEAS:SET:SDUR <DUR>";
		this.RunModes = OBTEditor.StartCommand.TimedRun | OBTEditor.StartCommand.ManualRun;
		this.m_CommandTag = "NoFrame";
		this.m_CommandName = "No Frame";
		this.m_CommandIcon = "Applications\\DeviceTest\\NoFrame\\icon.png";
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		// Resources come from the 40G/100G module list instead of the general transport list used
		// by most tests.
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransport40G100GModules());
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}
}
/// <summary>
/// The Ethernet BERT menu entry. The command it creates shows the longer name "Ethernet BERT".
/// </summary>
public class EthBertApplicationType : ApplicationCommandType
{
	public EthBertApplicationType() : base()
	{
		this.m_CommandTag = "EthBERT";
		this.m_Group = "Ethernet";
		this.m_CommandName = "BERT";
		this.m_CommandIcon = "Applications\\Ethernet\\BERT\\icon.png";
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		return OBTEditor.Transport.isTransportModule(module);
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.EthBertApplication(editor, parent);
	}
}
public class EthBertApplication : OBTEditor.TpApplicationCommand
{
	public EthBertApplication(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		this.m_OTNMode = OBTEditor.TpApplicationCommand.OTNMode.OTN;
		this.m_SingleMode = OBTEditor.TpApplicationCommand.SingleMode.Single;
		this.m_ID = "TP-BERT-ETH";
		this.m_Name = "Ethernet BERT";
		this.m_IDOTN = "TP-BERT-ETH-OTN";
		this.m_NameOTN = "Ethernet +OTN BERT";
		this.DurationSCPI = "MEAS:SET:SDUR <DUR>";
		this.RunModes = OBTEditor.StartCommand.TimedRun | OBTEditor.StartCommand.ManualRun;
		this.m_CommandTag = "EthBERT";
		this.m_CommandName = "Ethernet BERT";
		this.m_CommandIcon = "Applications\\Ethernet\\BERT\\icon.png";
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransportModules());
	}

	public override ObservableCollection<OBTEditor.Action> getActions()
	{
		return OBTEditor.Ethernet.commonEthernetActions(this.m_Editor, 4, 16);
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}
}
/// <summary>
/// The ZR+ multiclient BERT menu entry.
/// </summary>
public class EthZRMultiClientApplicationType : ApplicationCommandType
{
	public EthZRMultiClientApplicationType() : base()
	{
		this.m_CommandTag = "EthZRMultiClientBERT";
		this.m_Group = "Ethernet";
		this.m_CommandName = "ZR+ MultiClient BERT";
		this.m_CommandIcon = "Applications\\Ethernet\\ZRMultiClient\\icon.png";
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		// Only module type 14B qualifies. The test is checked by module type rather than by the
		// transport helpers used elsewhere.
		return OBTEditor.Transport.is14B(module.ModuleType);
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.EthZRMultiClientApplication(editor, parent);
	}
}
public class EthZRMultiClientApplication : OBTEditor.TpApplicationCommand
{
	public EthZRMultiClientApplication(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		// Selects the ZR port mode. No single or OTN mode is set, and there is no duration
		// command.
		this.m_ZRMultiClientMode = OBTEditor.TpApplicationCommand.ZRMultiClientMode.ZRPort;
		this.m_ID = "TP-ZRPMCLIENT-ETH";
		this.m_Name = "Ethernet ZR+ Multiclient";
		this.m_CommandTag = "EthZRMultiClientBERT";
		this.m_CommandName = "Ethernet ZR+ MultiClient";
		this.m_CommandIcon = "Applications\\Ethernet\\ZRMultiClient\\icon.png";
		this.RunModes = OBTEditor.StartCommand.TimedRun | OBTEditor.StartCommand.ManualRun;
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransportModules());
	}

	public override ObservableCollection<OBTEditor.Action> getActions()
	{
		return OBTEditor.Ethernet.commonEthernetActions(this.m_Editor, 4, 16);
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}

	public override string validateCommand()
	{
		string result = base.validateCommand();
		if (result != "")
		{
			return result;
		}
		// Exactly one port is needed. Zero or more than one gives the one-port error after the
		// base checks pass.
		if (this.countSelectedResources() != 1)
		{
			return this.validationError(Translator.ResourceMngr.GetString("OnePortError"));
		}
		return "";
	}
}
/// <summary>
/// The N-port BERT menu entry.
/// </summary>
public class EthNPortApplicationType : ApplicationCommandType
{
	public EthNPortApplicationType() : base()
	{
		this.m_CommandTag = "EthNPortBERT";
		this.m_Group = "Ethernet";
		this.m_CommandName = "N-Port BERT";
		this.m_CommandIcon = "Applications\\Ethernet\\NPort\\icon.png";
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		// Only 14A and 15A module types can run the N-port test.
		return OBTEditor.Transport.is14A15A(module.ModuleType);
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.EthNPortApplication(editor, parent);
	}
}
public class EthNPortApplication : OBTEditor.TpApplicationCommand
{
	public EthNPortApplication(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		// N-port mode is set even though validation then accepts only one selected resource.
		this.m_NPortMode = OBTEditor.TpApplicationCommand.NPortMode.NPort;
		this.m_ID = "TP-NPBERT-ETH";
		this.m_Name = "Ethernet N-Port BERT";
		this.m_CommandTag = "EthNPortBERT";
		this.m_CommandName = "Ethernet N-Port BERT";
		this.m_CommandIcon = "Applications\\Ethernet\\NPort\\icon.png";
		this.RunModes = OBTEditor.StartCommand.TimedRun | OBTEditor.StartCommand.ManualRun;
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransportModules());
	}

	public override ObservableCollection<OBTEditor.Action> getActions()
	{
		return OBTEditor.Ethernet.commonEthernetActions(this.m_Editor, 4, 16);
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}

	public override string validateCommand()
	{
		string result = base.validateCommand();
		if (result != "")
		{
			return result;
		}
		if (this.countSelectedResources() != 1)
		{
			return this.validationError(Translator.ResourceMngr.GetString("OnePortError"));
		}
		return "";
	}
}
/// <summary>
/// The Ethernet cable test menu entry.
/// </summary>
internal class EthCableApplicationType : ApplicationCommandType
{
	public EthCableApplicationType() : base()
	{
		this.m_CommandTag = "EthCable";
		this.m_Group = "Ethernet";
		this.m_CommandName = "Cable Test";
		this.m_CommandIcon = "Applications\\Ethernet\\Cable\\icon.png";
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.EthCableApplication(editor, parent);
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		// Cable tests need an electrical port, so only 10G module types that have electrical
		// interfaces qualify.
		return OBTEditor.Transport.is10GModuleTypesWithElectrical(module);
	}
}
internal class EthCableApplication : OBTEditor.TpApplicationCommand
{
	public EthCableApplication(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		this.m_ID = "TP-CABLE-ETH";
		this.m_Name = "Ethernet Cable Test";
		// AutoRun only, so there is no DurationSCPI. The test ends when the instrument finishes.
		this.RunModes = OBTEditor.StartCommand.AutoRun;
		this.m_CommandTag = "EthCable";
		this.m_CommandName = "Cable Test";
		this.m_CommandIcon = "Applications\\Ethernet\\Cable\\icon.png";
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		// The resource list uses the same electrical-capable filter as the menu type.
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.get10GModuleTypesWithElectrical());
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}

	public override string validateCommand()
	{
		string result = base.validateCommand();
		if (result != "")
		{
			return result;
		}
		if (this.countSelectedResources() != 1)
		{
			return this.validationError(Translator.ResourceMngr.GetString("OnePortError"));
		}
		return "";
	}
}
internal class EthChannelStatApplicationType : ApplicationCommandType
{
	public EthChannelStatApplicationType() : base()
	{
		this.m_CommandTag = "EthChannelStat";
		this.m_Group = "Ethernet";
		this.m_CommandName = "Channel Stats";
		this.m_CommandIcon = "Applications\\Ethernet\\ChannelStat\\icon.png";
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.EthChannelStatApplication(editor, parent);
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		// Channel stats are limited to 10G transport modules, both in the menu and in the resource
		// list.
		return OBTEditor.Transport.isTransport10GModule(module);
	}
}
internal class EthChannelStatApplication : OBTEditor.TpApplicationCommand
{
	public EthChannelStatApplication(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		this.m_ID = "TP-CHSTAT-ETH";
		this.m_Name = "Ethernet Channel Stats";
		this.DurationSCPI = "MEAS:SET:SDUR <DUR>";
		this.RunModes = OBTEditor.StartCommand.TimedRun | OBTEditor.StartCommand.ManualRun;
		this.m_CommandTag = "EthChannelStat";
		this.m_CommandName = "Channel Stats";
		this.m_CommandIcon = "Applications\\Ethernet\\ChannelStat\\icon.png";
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransport10GModules());
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}
}
/// <summary>
/// The Ethernet discovery menu entry, offered on any transport module.
/// </summary>
public class EthDiscoveryApplicationType : ApplicationCommandType
{
	public EthDiscoveryApplicationType() : base()
	{
		this.m_CommandTag = "EthDiscovery";
		this.m_Group = "Ethernet";
		this.m_CommandName = "Discovery";
		this.m_CommandIcon = "Applications\\Ethernet\\Discovery\\icon.png";
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.EthDiscoveryApplication(editor, parent);
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		return OBTEditor.Transport.isTransportModule(module);
	}
}
internal class EthDiscoveryApplication : OBTEditor.TpApplicationCommand
{
	public EthDiscoveryApplication(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		this.m_ID = "TP-DISC-ETH";
		this.m_Name = "Ethernet Discovery";
		this.RunModes = OBTEditor.StartCommand.AutoRun;
		this.m_CommandTag = "EthDiscovery";
		this.m_CommandName = "Discovery";
		this.m_CommandIcon = "Applications\\Ethernet\\Discovery\\icon.png";
		// Discovery produces no report, so it also offers no actions and no judgements.
		this.SupportsReport = false;
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransportModules());
	}

	public override ObservableCollection<OBTEditor.Action> getActions()
	{
		// Returns empty new collections instead of the shared Ethernet actions and judgements, so
		// nothing can be configured or judged for this step.
		return new ObservableCollection<OBTEditor.Action>();
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return new ObservableCollection<OBTEditor.Judgement>();
	}

	public override string validateCommand()
	{
		string result = base.validateCommand();
		if (result != "")
		{
			return result;
		}
		if (this.countSelectedResources() != 1)
		{
			return this.validationError(Translator.ResourceMngr.GetString("OnePortError"));
		}
		return "";
	}
}
internal class Ethernet
{
	/// <summary>
	/// Builds the same four address actions for every Ethernet-style test: source and destination
	/// MAC, then source and destination IPv4. The ports and streams arguments go unchanged to each
	/// action, so callers choose how many ports and streams can be addressed. Leaving both out
	/// gives 1 and 1.
	/// </summary>
	public static ObservableCollection<OBTEditor.Action> commonEthernetActions(OBTEditor.OBT e, int ports = 1, int streams = 1)
	{
		ObservableCollection<OBTEditor.Action> observableCollection = new ObservableCollection<OBTEditor.Action>();
		// In each SCPI template, <Pt> and <St> stand for the port and stream numbers, and %1
		// stands for the single value named in the string array. Here that value is the MAC. The
		// quotes around %1 stay in the command sent.
		observableCollection.Add(new OBTEditor.PortStreamScpiAction(e, "ETH_SRC_MAC", "Set Source MAC", "ETH:PORT<Pt>:STR<St>:MAC:SOUR \"%1\"", new string[]{"MAC"}, ports, streams));
		observableCollection.Add(new OBTEditor.PortStreamScpiAction(e, "ETH_DST_MAC", "Set Destination MAC", "ETH:PORT<Pt>:STR<St>:MAC:DEST \"%1\"", new string[]{"MAC"}, ports, streams));
		// The IPv4 actions use the same template shape as the MAC ones. Only the address field and
		// the value name change.
		observableCollection.Add(new OBTEditor.PortStreamScpiAction(e, "ETH_SRC_IPV4", "Set Source IPv4", "ETH:PORT<Pt>:STR<St>:IPV4:SOUR \"%1\"", new string[]{"IPv4"}, ports, streams));
		observableCollection.Add(new OBTEditor.PortStreamScpiAction(e, "ETH_DST_IPV4", "Set Destination IPv4", "ETH:PORT<Pt>:STR<St>:IPV4:DEST \"%1\"", new string[]{"IPv4"}, ports, streams));
		return observableCollection;
	}
}
/// <summary>
/// The Ethernet monitor/generator menu entry.
/// </summary>
internal class EthMonGenApplicationType : ApplicationCommandType
{
	public EthMonGenApplicationType() : base()
	{
		this.m_CommandTag = "EthMonGen";
		this.m_Group = "Ethernet";
		this.m_CommandName = "Monitor/Generator";
		this.m_CommandIcon = "Applications\\Ethernet\\MonGen\\icon.png";
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.EthMonGenApplication(editor, parent);
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		return OBTEditor.Transport.isTransportModule(module);
	}
}
internal class EthMonGenApplication : OBTEditor.TpApplicationCommand
{
	public EthMonGenApplication(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		this.m_OTNMode = OBTEditor.TpApplicationCommand.OTNMode.OTN;
		// SingleOnly12A restricts single mode to 12A modules. OTN stays available through m_IDOTN.
		this.m_SingleMode = OBTEditor.TpApplicationCommand.SingleMode.SingleOnly12A;
		this.m_ID = "TP-MONGEN-ETH";
		this.m_Name = "Ethernet Mon/Gen";
		this.m_IDOTN = "TP-MONGEN-ETH-OTN";
		this.m_NameOTN = "Ethernet +OTN Mon/Gen";
		this.DurationSCPI = "MEAS:SET:SDUR <DUR>";
		this.RunModes = OBTEditor.StartCommand.TimedRun | OBTEditor.StartCommand.ManualRun;
		this.m_CommandTag = "EthMonGen";
		this.m_CommandName = "Monitor/Generator";
		this.m_CommandIcon = "Applications\\Ethernet\\MonGen\\icon.png";
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransportModules());
	}

	public override ObservableCollection<OBTEditor.Action> getActions()
	{
		return OBTEditor.Ethernet.commonEthernetActions(this.m_Editor, 4, 16);
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}
}
/// <summary>
/// The Ethernet pass-through menu entry, limited to 10G transport modules.
/// </summary>
internal class EthPassThroughApplicationType : ApplicationCommandType
{
	public EthPassThroughApplicationType() : base()
	{
		this.m_CommandTag = "EthPassThrough";
		this.m_Group = "Ethernet";
		this.m_CommandName = "Pass Through";
		this.m_CommandIcon = "Applications\\Ethernet\\PassThrough\\icon.png";
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.EthPassThroughApplication(editor, parent);
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		return OBTEditor.Transport.isTransport10GModule(module);
	}
}
/// <summary>
/// Ethernet pass-through. Resources come from all transport modules, while the menu accepts only
/// 10G ones.
/// </summary>
internal class EthPassThroughApplication : OBTEditor.TpApplicationCommand
{
	public EthPassThroughApplication(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		this.m_ID = "TP-PASS-ETH";
		this.m_Name = "Ethernet Pass Through";
		this.DurationSCPI = "MEAS:SET:SDUR <DUR>";
		this.RunModes = OBTEditor.StartCommand.TimedRun | OBTEditor.StartCommand.ManualRun;
		this.m_CommandTag = "EthPassThrough";
		this.m_CommandName = "Ethernet Pass Through";
		this.m_CommandIcon = "Applications\\Ethernet\\PassThrough\\icon.png";
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransportModules());
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}

	public override string validateCommand()
	{
		string result = base.validateCommand();
		if (result != "")
		{
			return result;
		}
		// Needs exactly two ports, as with the CPRI pass-through.
		if (this.countSelectedResources() != 2)
		{
			return this.validationError(Translator.ResourceMngr.GetString("TwoPortError"));
		}
		return "";
	}
}
/// <summary>
/// The Ethernet ping menu entry.
/// </summary>
internal class EthPingApplicationType : ApplicationCommandType
{
	public EthPingApplicationType() : base()
	{
		this.m_CommandTag = "EthPing";
		this.m_Group = "Ethernet";
		this.m_CommandName = "Ping";
		this.m_CommandIcon = "Applications\\Ethernet\\Ping\\icon.png";
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.EthPingApplication(editor, parent);
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		return OBTEditor.Transport.isTransportModule(module);
	}
}
internal class EthPingApplication : OBTEditor.TpApplicationCommand
{
	public EthPingApplication(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		this.m_ID = "TP-PING-ETH";
		this.m_Name = "Ethernet Ping";
		// Ping has its own duration command, which takes <SEC> instead of the <DUR> placeholder
		// used by the measurement tests.
		this.DurationSCPI = "ETH:PING:SET:PORT:SDUR <SEC>";
		// Ping allows manual and auto runs but not timed runs, unlike the BERT-style tests.
		this.RunModes = OBTEditor.StartCommand.ManualRun | OBTEditor.StartCommand.AutoRun;
		this.m_CommandTag = "EthPing";
		this.m_CommandName = "Ping";
		this.m_CommandIcon = "Applications\\Ethernet\\Ping\\icon.png";
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransportModules());
	}

	public override ObservableCollection<OBTEditor.Action> getActions()
	{
		// Four ports but only one stream, because a ping has no traffic streams to address.
		return OBTEditor.Ethernet.commonEthernetActions(this.m_Editor, 4, 1);
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}

	public override string validateCommand()
	{
		string result = base.validateCommand();
		if (result != "")
		{
			return result;
		}
		if (this.countSelectedResources() != 1)
		{
			return this.validationError(Translator.ResourceMngr.GetString("OnePortError"));
		}
		return "";
	}
}
/// <summary>
/// The Ethernet reflector menu entry.
/// </summary>
internal class EthReflectorApplicationType : ApplicationCommandType
{
	public EthReflectorApplicationType() : base()
	{
		this.m_CommandTag = "EthReflector";
		this.m_Group = "Ethernet";
		this.m_CommandName = "Reflector";
		this.m_CommandIcon = "Applications\\Ethernet\\Reflector\\icon.png";
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.EthReflectorApplication(editor, parent);
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		return OBTEditor.Transport.isTransportModule(module);
	}
}
internal class EthReflectorApplication : OBTEditor.TpApplicationCommand
{
	public EthReflectorApplication(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		// Reflector sets an OTN mode but no single mode. There is no port-count check, so any
		// number of selected ports passes this class's validation.
		this.m_OTNMode = OBTEditor.TpApplicationCommand.OTNMode.OTN;
		this.m_ID = "TP-REFL-ETH";
		this.m_Name = "Ethernet Reflector";
		this.m_IDOTN = "TP-REFL-ETH-OTN";
		this.m_NameOTN = "Ethernet +OTN Reflector";
		this.DurationSCPI = "MEAS:SET:SDUR <DUR>";
		this.RunModes = OBTEditor.StartCommand.TimedRun | OBTEditor.StartCommand.ManualRun;
		this.m_CommandTag = "EthReflector";
		this.m_CommandName = "Ethernet Reflector";
		this.m_CommandIcon = "Applications\\Ethernet\\Reflector\\icon.png";
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransportModules());
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}
}
/// <summary>
/// The RFC 2544 menu entry.
/// </summary>
internal class EthRFC2544ApplicationType : ApplicationCommandType
{
	public EthRFC2544ApplicationType() : base()
	{
		this.m_CommandTag = "EthRFC2544";
		this.m_Group = "Ethernet";
		this.m_CommandName = "RFC 2544";
		this.m_CommandIcon = "Applications\\Ethernet\\RFC2544\\icon.png";
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.EthRFC2544Application(editor, parent);
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		return OBTEditor.Transport.isTransportModule(module);
	}
}
internal class EthRFC2544Application : OBTEditor.TpApplicationCommand
{
	public EthRFC2544Application(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		this.m_OTNMode = OBTEditor.TpApplicationCommand.OTNMode.OTN;
		this.m_ID = "TP-RFC-ETH";
		this.m_Name = "Ethernet RFC-2544";
		this.m_IDOTN = "TP-RFC-ETH-OTN";
		this.m_NameOTN = "Ethernet +OTN RFC-2544";
		// RFC 2544 runs automatically to completion, so no duration command is set.
		this.RunModes = OBTEditor.StartCommand.AutoRun;
		this.m_CommandTag = "EthRFC2544";
		this.m_CommandName = "RFC 2544";
		this.m_CommandIcon = "Applications\\Ethernet\\RFC2544\\icon.png";
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransportModules());
	}

	public override ObservableCollection<OBTEditor.Action> getActions()
	{
		// One stream per port across four ports.
		return OBTEditor.Ethernet.commonEthernetActions(this.m_Editor, 4, 1);
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}
}
/// <summary>
/// The RFC 6349 menu entry.
/// </summary>
internal class EthRFC6349ApplicationType : ApplicationCommandType
{
	public EthRFC6349ApplicationType() : base()
	{
		this.m_CommandTag = "EthRFC6349";
		this.m_Group = "Ethernet";
		this.m_CommandName = "RFC 6349";
		this.m_CommandIcon = "Applications\\Ethernet\\RFC6349\\icon.png";
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.EthRFC6349Application(editor, parent);
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		return OBTEditor.Transport.isTransport10GModule(module);
	}
}
internal class EthRFC6349Application : OBTEditor.TpApplicationCommand
{
	public EthRFC6349Application(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		this.m_ID = "TP-RFC6349-ETH";
		this.m_Name = "Ethernet RFC-6349";
		this.RunModes = OBTEditor.StartCommand.AutoRun;
		this.m_CommandTag = "EthRFC6349";
		this.m_CommandName = "RFC 6349";
		this.m_CommandIcon = "Applications\\Ethernet\\RFC6349\\icon.png";
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		// RFC 6349 is limited to 10G transport modules.
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransport10GModules());
	}

	public override ObservableCollection<OBTEditor.Action> getActions()
	{
		// A single port and single stream, which matches the one-port validation below.
		return OBTEditor.Ethernet.commonEthernetActions(this.m_Editor, 1, 1);
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}

	public override string validateCommand()
	{
		string result = base.validateCommand();
		if (result != "")
		{
			return result;
		}
		if (this.countSelectedResources() != 1)
		{
			return this.validationError(Translator.ResourceMngr.GetString("OnePortError"));
		}
		return "";
	}
}
/// <summary>
/// The SAT 1564 menu entry.
/// </summary>
internal class EthSAT1564ApplicationType : ApplicationCommandType
{
	public EthSAT1564ApplicationType() : base()
	{
		this.m_CommandTag = "EthSAT1564";
		this.m_Group = "Ethernet";
		this.m_CommandName = "SAT 1564";
		this.m_CommandIcon = "Applications\\Ethernet\\SAT1564\\icon.png";
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.EthSAT1564Application(editor, parent);
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		return OBTEditor.Transport.isTransportModule(module);
	}
}
internal class EthSAT1564Application : OBTEditor.TpApplicationCommand
{
	public EthSAT1564Application(OBTEditor.OBT e, OBTEditor.Command parent) : base(e, parent)
	{
		this.m_OTNMode = OBTEditor.TpApplicationCommand.OTNMode.OTN;
		this.m_ID = "TP-SAT-ETH";
		this.m_Name = "Ethernet SAT-1564";
		this.m_IDOTN = "TP-SAT-ETH-OTN";
		this.m_NameOTN = "Ethernet +OTN SAT-1564";
		this.RunModes = OBTEditor.StartCommand.AutoRun;
		this.m_CommandTag = "EthSAT1564";
		this.m_CommandName = "SAT 1564";
		this.m_CommandIcon = "Applications\\Ethernet\\SAT1564\\icon.png";
		this.moduleSelectionChanged();
	}

	public override void moduleSelectionChanged()
	{
		this.AvailableResourcesTP = this.m_Editor.ModuleManager.getAvailableResources(this.getTransportModules());
	}

	public override ObservableCollection<OBTEditor.Action> getActions()
	{
		// One port with up to sixteen streams, matching the one-port rule in validateCommand.
		return OBTEditor.Ethernet.commonEthernetActions(this.m_Editor, 1, 16);
	}

	public override ObservableCollection<OBTEditor.Judgement> getJudgements()
	{
		return OBTEditor.Transport.commonTransportJudgements(this.m_Editor);
	}

	public override string validateCommand()
	{
		string result = base.validateCommand();
		if (result != "")
		{
			return result;
		}
		if (this.countSelectedResources() != 1)
		{
			return this.validationError(Translator.ResourceMngr.GetString("OnePortError"));
		}
		return "";
	}
}
/// <summary>
/// The Ethernet sync test menu entry, offered on any transport module.
/// </summary>
internal class EthSyncTestApplicationType : ApplicationCommandType
{
	public EthSyncTestApplicationType() : base()
	{
		this.m_CommandTag = "EthSyncTest";
		this.m_Group = "Ethernet";
		this.m_CommandName = "Sync Test";
		this.m_CommandIcon = "Applications\\Ethernet\\SyncTest\\icon.png";
	}

	public override OBTEditor.Command createCommand(OBTEditor.OBT editor, OBTEditor.Command parent)
	{
		return new OBTEditor.EthSyncTestApplication(editor, parent);
	}

	public override bool isAvailableModule(OBTEditor.Module module)
	{
		return OBTEditor.Transport.isTransportModule(module);
	}
}
}
