// Drives the host as a player would, on a fresh save folder of its own.
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play
{
    public readonly string Save;
    public readonly StringWriter Out = new StringWriter();
    readonly FarmHost _host;

    public Play(string save = null)
    {
        Save = save ?? Path.Combine(Path.GetTempPath(), "farm-test-" + Guid.NewGuid().ToString("N"));
        _host = new FarmHost(Save, Out);
        _host.Start();
    }

    /// <summary>Starts the game and waits past the logo.</summary>
    public static Play Started(string save = null) => new Play(save).Run("wait 3");

    public Play Run(params string[] lines)
    {
        foreach (var line in lines) _host.Execute(line);
        return this;
    }

    public string Show() => _host.Show();

    public static SanPhamKhoInfor Stock(LuongThucs loai) => ManagerController.Ins.BoardKhoLuongThuc.GetSanPham(loai);

    /// <summary>Quits and starts the game again on the same save folder; between the two, away() may set saved dates
    /// back, as the passing of time would.</summary>
    public Play Restart(Action away = null)
    {
        _host.Execute("quit");
        away?.Invoke();
        return Started(Save);
    }

}
