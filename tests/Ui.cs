using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

// The windows share one UI thread and the program's fixed UDP port, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One Windows Forms thread for all tests: the program's handlers run there, as they do under
/// Application.Run, while the test thread waits for the windows they open.
/// </summary>
static class Ui
{
    static readonly Control marshal;
    static Exception failed;

    static Ui()
    {
        Control created = null;
        var ready = new ManualResetEvent(false);
        var thread = new Thread(() =>
        {
            created = new Control();
            created.CreateControl();
            ready.Set();
            Application.Run();
        });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        ready.WaitOne();
        marshal = created;
    }

    public static T Call<T>(Func<T> a_func)
    {
        return (T)marshal.Invoke(a_func);
    }

    public static void Call(Action a_action)
    {
        marshal.Invoke(a_action);
    }

    /// <summary>
    /// Starts a handler that may open a modal window, without waiting for it; the task ends when
    /// the handler returns.
    /// </summary>
    public static Task Post(Action a_action)
    {
        var done = new TaskCompletionSource<bool>();
        marshal.BeginInvoke(new Action(() =>
        {
            try { a_action(); done.SetResult(true); }
            catch (Exception e) { failed = e; done.SetException(e); }
        }));
        return done.Task;
    }

    /// <summary>Waits for an open window that matches, such as a dialog a handler showed.</summary>
    public static Form WaitFor(Func<Form, bool> a_match)
    {
        for (int tries = 0; tries < 800; tries++)
        {
            Exception thrown = Interlocked.Exchange(ref failed, null);
            if (thrown != null) throw new InvalidOperationException("the handler failed", thrown);
            Form found = Call(() => Application.OpenForms.Cast<Form>().FirstOrDefault(a_match));
            if (found != null) return found;
            Thread.Sleep(50);
        }
        throw new TimeoutException("no such window opened");
    }

    public static T WaitFor<T>() where T : Form
    {
        return (T)WaitFor(f => f is T);
    }

    /// <summary>Waits for a message box, closes it and returns its text.</summary>
    public static string CloseMessageBox()
    {
        Form box = WaitFor(f => f.GetType().Name == "MessageBoxForm");
        string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        Call(() => box.Close());
        return text;
    }

    /// <summary>A control of a window by its designer name.</summary>
    public static T Find<T>(Control a_form, string a_name) where T : Control
    {
        return (T)a_form.Controls.Find(a_name, true)[0];
    }
}
