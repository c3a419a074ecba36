using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Telrofen;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telrofen.Tests
{
  /// <summary>
  /// Runs the tests on one UI thread, closes the message boxes the program shows (keeping their
  /// captions) and hands other modal dialogs to OnDialog; reaches the forms' private members.
  /// </summary>
  internal static class Harness
  {
    public static readonly List<string> Messages = new List<string>();
    public static Action<Form> OnDialog;
    private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
    private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    static Harness()
    {
      var thread = new Thread(() =>
      {
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
          foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
            if (form.GetType().Name.Contains("MessageBox"))
            {
              Messages.Add(form.Text);
              form.Close();
            }
            else
              OnDialog?.Invoke(form);
        };
        timer.Start();
        foreach (var action in Work.GetConsumingEnumerable())
          action();
      }) { IsBackground = true };
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
    }

    /// <summary>Runs a test body on the UI thread.</summary>
    public static void Run(Action body)
    {
      Exception error = null;
      using (var done = new ManualResetEventSlim())
      {
        Work.Add(() =>
        {
          Messages.Clear();
          OnDialog = null;
          try { body(); }
          catch (Exception ex) { error = ex; }
          done.Set();
        });
        done.Wait();
      }
      if (error != null)
        throw new Exception(error.Message, error);
    }

    public static T Get<T>(object target, string name)
    {
      var type = target as Type ?? target.GetType();
      var field = type.GetField(name, All);
      if (field != null)
        return (T) field.GetValue(target is Type ? null : target);
      return (T) type.GetProperty(name, All).GetValue(target is Type ? null : target);
    }

    public static void Set(object target, string name, object value)
    {
      var type = target.GetType();
      var field = type.GetField(name, All);
      if (field != null)
        field.SetValue(target, value);
      else
        type.GetProperty(name, All).SetValue(target, value);
    }

    /// <summary>Calls a private method; an event handler gets (null, EventArgs.Empty).</summary>
    public static object Call(object target, string name, params object[] args)
    {
      var method = target.GetType().GetMethod(name, All);
      if (args.Length == 0 && method.GetParameters().Length == 2)
        args = new object[] { null, EventArgs.Empty };
      try { return method.Invoke(target, args); }
      catch (TargetInvocationException ex) { throw ex.InnerException; }
    }

    public static string Text(Form form, string control) => Get<Control>(form, control).Text;

    public static void Type(Form form, string control, string text) => Get<Control>(form, control).Text = text;

    public static DataGridView Grid(Form form, string name) => Get<DataGridView>(form, name);

    /// <summary>A fresh DB folder holding the given sub-folders.</summary>
    public static string NewDb(params string[] folders)
    {
      var path = Path.Combine(Path.GetTempPath(), "telrofen-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(path);
      foreach (var folder in folders)
        Directory.CreateDirectory(Path.Combine(path, folder));
      return path;
    }

    /// <summary>A main window on the given DB folder and port, loaded through its own Load event.</summary>
    public static MainForm Open(string db, string port = "")
    {
      Telrofen.Properties.Settings.Default.DBPath = db;
      Telrofen.Properties.Settings.Default.PortName = port;
      Telrofen.Properties.Settings.Default.BaudRate = "9600";
      var form = new MainForm();
      form.Show();
      return form;
    }

    /// <summary>Calls a timer's handler until the condition holds (at most about 15 s).</summary>
    public static bool Poll(Form form, string tick, Func<bool> condition)
    {
      for (var i = 0; i < 300 && !condition(); i++)
      {
        Call(form, tick);
        Application.DoEvents();
        Thread.Sleep(50);
      }
      return condition();
    }

    /// <summary>Fills the verified instrument: range 0..10, class 1, readings in the unit shown.</summary>
    public static void FillInstrument(Form form)
    {
      Type(form, "PSSerNumBox", "A-17");
      Type(form, "PSRegNumBox", "12345-67");
      Type(form, "PSBrandTxt", "Завод");
      Type(form, "PSModelTxt", "МП-100");
      Type(form, "PSAccBox", "1");
      Type(form, "PSMinRngBox", "0");
      Type(form, "PSMaxRngBox", "10");
      Get<ComboBox>(form, "PSTypeBox").SelectedIndex = 0;
    }
  }

  /// <summary>The calibrator stand-in (stubs/calibrator.py) on a pseudo-terminal.</summary>
  internal sealed class Calibrator : IDisposable
  {
    private readonly Process _process;
    public readonly string Port;

    /// <summary>The repository's stubs/ folder, found upwards from the tests' folder.</summary>
    public static string Stubs
    {
      get
      {
        var root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "stubs", "calibrator.py")))
          root = Path.GetDirectoryName(root);
        return Path.Combine(root, "stubs");
      }
    }

    public Calibrator(string model, string args = "") : this(Path.Combine(Stubs, "calibrator.py"), model, args)
    {
    }

    /// <summary>A bare pseudo-terminal instead of the stand-in: the port gets what Write sends.</summary>
    public static Calibrator Raw()
    {
      var script = Path.Combine(Path.GetTempPath(), "telrofen-rawport.py");
      File.WriteAllText(script, "import os, pty, select, sys, tty\n"
        + "m, s = pty.openpty(); tty.setraw(s); os.symlink(os.ttyname(s), sys.argv[1]); print('ready', flush=True)\n"
        + "i = open(0, 'rb', buffering=0)\n"
        + "while True:\n"
        + "    r = select.select([m, i], [], [])[0]\n"
        + "    if m in r: os.read(m, 4096)\n"
        + "    if i in r: os.write(m, bytes.fromhex(i.readline().decode()))\n");
      return new Calibrator(script, "", "");
    }

    private Calibrator(string script, string model, string args)
    {
      Port = Path.Combine(Path.GetTempPath(), "ttyCAL" + Guid.NewGuid().ToString("N").Substring(0, 8));
      _process = Process.Start(new ProcessStartInfo("python3", $"{script} {model} {Port} {args}")
      {
        UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
      });
      Assert.StartsWith("ready", _process.StandardOutput.ReadLine());
    }

    /// <summary>Sets the stand-in's pressure (kPa) while it runs.</summary>
    public void SetPressure(double kPa) => Send("p " + kPa.ToString(System.Globalization.CultureInfo.InvariantCulture));

    /// <summary>Raw: the bytes reach the port in one piece, before it returns.</summary>
    public void Write(params byte[] bytes)
    {
      Send(BitConverter.ToString(bytes).Replace("-", " "));
      Thread.Sleep(200);
    }

    private void Send(string line)
    {
      _process.StandardInput.WriteLine(line);
      _process.StandardInput.Flush();
    }

    public void Dispose()
    {
      _process.Kill();
      _process.WaitForExit();
      File.Delete(Port);
    }
  }
}
