using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JBodForm;
using Xunit;

public class DeviceTests : AppTest
{
    static string[] Tabs(Form1 form)
    {
        // Returns the texts of the pages present in the tab control; selecting ALL or a device
        // changes which pages these are.
        return Get<TabControl>(form, "tabControl").TabPages.Cast<TabPage>().Select(t => t.Text).ToArray();
    }

    [Fact]
    public void StartShowsEveryDeviceInTheTreeAndTheAllGrid()
    {
        string first = StartDevice();
        string second = StartDevice("info=JB-1200,SN-0002,FW2.00");
        WriteIpList(first, second);

        Form1 form = StartForm();
        DataGridView all = Get<DataGridView>(form, "allGrid");

        TreeNode root = Get<TreeView>(form, "ipListTree").Nodes[0];
        Assert.Equal("ALL", root.Text);
        Assert.Equal(new[] { first, second }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
        // The rows may appear only after the form is shown, so the test waits for both instead of
        // reading them at once.
        Assert.True(WaitFor(() => Rows(all).Count == 2));
        // The last value keeps the line break that ends the device's answer.
        Assert.Equal(new[] { first, "JB-2400", "SN-0001", "FW1.02\n" }, Rows(all)[0]);
        Assert.Equal(new[] { second, "JB-1200", "SN-0002", "FW2.00\n" }, Rows(all)[1]);
    }

    [Fact]
    public void DevicesThatHangUpArePassedOverWithoutFreezing()
    {
        string healthy = StartDevice();
        Form1 form = null;
        // The first peer hangs up without a word, and the second sends a prompt and hangs up after
        // one read. Neither gives device data, so only the healthy device should reach the grid.
        WriteIpList(StartPeer(""), StartPeer("cmd >"), healthy);

        // If starting the form blocks on the peers for 20 s, WithoutFreezing aborts it and fails
        // the test.
        WithoutFreezing("Start", () => form = StartForm());
        Assert.True(WaitFor(() => Rows(Get<DataGridView>(form, "allGrid")).Count == 1));
        Assert.Equal(healthy, Rows(Get<DataGridView>(form, "allGrid"))[0][0]);
        // Device(form, 0) is the silent peer, since tree order follows the list, so selecting it
        // must not block either.
        WithoutFreezing("Selecting the device", () => Get<TreeView>(form, "ipListTree").SelectedNode = Device(form, 0));
    }

    [Fact]
    public void SelectingADeviceFillsItsLabelsAndGrids()
    {
        WriteIpList(StartDevice());
        Form1 form = StartForm();

        // View waits for the receiver's finish flag, then runs the grid timer's tick by hand, so
        // the grids below are filled without waiting for the timer.
        View(form, Device(form, 0));

        Assert.Equal(new[] { "JB-2400", "SN-0001", "FW1.02" }, new[] { "labModel2", "labSN2", "labFW2" }.Select(l => Get<Label>(form, l).Text));
        // Selecting a device replaces the single ALL page with these six device pages.
        Assert.Equal(new[] { "DEVICE", "PHY", "POWER", "TEMP", "FAN", "VOLTAGE" }, Tabs(form));
        Assert.Equal(new[] { new[] { "Expander A", "ok" }, new[] { "Expander B", "ok" } }, Rows(Get<DataGridView>(form, "deviceGrid")));
        // The twelve counters split into two rows of six, one per link: 0,0,1,0,0,0 with up and
        // 0,1,0,2,0,0 with down.
        Assert.Equal(new[] { new[] { "0", "0", "1", "0", "0", "0", "up" }, new[] { "0", "1", "0", "2", "0", "0", "down" } }, Rows(Get<DataGridView>(form, "phyGrid")));
        Assert.Equal(new[] { new[] { "Backplane", "38" }, new[] { "Expander A", "41" } }, Rows(Get<DataGridView>(form, "tempGrid")));
        Assert.Equal(new[] { new[] { "Fan 1", "4200 RPM" }, new[] { "Fan 2", "4150 RPM" } }, Rows(Get<DataGridView>(form, "fanGrid")));
        Assert.Equal(new[] { new[] { "PSU 1", "ok" }, new[] { "PSU 2", "ok" } }, Rows(Get<DataGridView>(form, "powerGrid")));
        Assert.Equal(new[] { new[] { "5V", "5.02" }, new[] { "3.3V", "3.31" }, new[] { "12V", "11.94" } }, Rows(Get<DataGridView>(form, "voltageGrid")));
    }

    [Fact]
    public void SelectingAllAgainShowsTheAllPage()
    {
        WriteIpList(StartDevice());
        Form1 form = StartForm();
        View(form, Device(form, 0));

        // The root is selected without View; the tabs are checked right away, and the grid is
        // waited for.
        Get<TreeView>(form, "ipListTree").SelectedNode = Get<TreeView>(form, "ipListTree").Nodes[0];

        Assert.Equal(new[] { "ALL" }, Tabs(form));
        Assert.True(Get<TabPage>(form, "allTab").Visible);
        Assert.True(WaitFor(() => Rows(Get<DataGridView>(form, "allGrid")).Count == 1));
    }

    [Fact]
    public void RescanReReadsTheSelectedDevice()
    {
        WriteIpList(StartDevice(), StartDevice("info=JB-1200,SN-0002,FW2.00"));
        Form1 form = StartForm();
        Assert.True(WaitFor(() => Rows(Get<DataGridView>(form, "allGrid")).Count == 2));
        View(form, Device(form, 0));
        // Clearing the flag makes the wait below see the rescan's own read finish rather than the
        // earlier one.
        new Receiver().SendFinish = false;

        Click(form, "btnRescan");
        Assert.True(WaitFor(() => new Receiver().SendFinish));
        Call(form, "UpGridTimer_Tick", form, EventArgs.Empty);

        // The first device is still selected, so the rescan shows its serial SN-0001, not the
        // second device's SN-0002.
        Assert.Equal("SN-0001", Get<Label>(form, "labSN2").Text);
    }

    [Fact]
    public void DeleteIpRemovesTheSelectedDevice()
    {
        string first = StartDevice();
        string second = StartDevice();
        WriteIpList(first, second);
        Form1 form = StartForm();
        ToolStripMenuItem delete = Get<ToolStripMenuItem>(form, "deleteIPToolStripMenuItem");

        // With only the root selected, Delete leaves the file unchanged and shows no box.
        Get<TreeView>(form, "ipListTree").SelectedNode = Get<TreeView>(form, "ipListTree").Nodes[0];
        delete.PerformClick();
        Assert.Equal(first + "," + second, File.ReadAllText("IPList.txt"));
        Assert.Empty(Boxes);

        // With the first device viewed, Delete shows one box, which the harness answers with Yes.
        // It then removes the device from the file and the tree and returns to the ALL page.
        View(form, Device(form, 0));
        delete.PerformClick();
        Pump(300);

        Assert.Equal("Delete IP " + first, Boxes.Single());
        Assert.Equal(second, File.ReadAllText("IPList.txt"));
        Assert.Equal(new[] { second }, Get<TreeView>(form, "ipListTree").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        Assert.Equal(new[] { "ALL" }, Tabs(form));
        Assert.True(Get<TabPage>(form, "allTab").Visible);
    }

    [Fact]
    public void AddIpAppendsTheAddressAndListsIt()
    {
        string first = StartDevice();
        string second = StartDevice();
        WriteIpList(first);
        Form1 form = StartForm();
        // The handler is set up before the click because the menu opens the dialog modally, and
        // PerformClick returns only after it closes.
        OnDialog<AddIPForm>(dialog =>
        {
            Get<MaskedTextBox>(dialog, "maskedTextBox1").Text = second;
            Click(dialog, "btnAdd");
        });

        Get<ToolStripMenuItem>(form, "addIPToolStripMenuItem").PerformClick();

        // The new address is appended after the existing one, separated by a comma, in the same
        // format WriteIpList uses.
        Assert.Equal(first + "," + second, File.ReadAllText("IPList.txt"));
        Assert.Equal(new[] { first, second }, Get<TreeView>(form, "ipListTree").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
    }
}
