/*
 * Holds one CNC command together with its code, length, tolerance and dimension from start/end,
 * and raises PropertyChanged with the property's name from every setter so bound views can
 * refresh.
 */
using System.ComponentModel;

namespace MineTra.ElementExtentions.StorageClasses.CNC.DataClasses; 

public class CncCommandInfo:INotifyPropertyChanged {
    private CncCommand command;
    private double      commandLength;
    private double      dimensionFromStartEnd;
    private double      commandTolerance;
    private string      commandCode = "";

    /// <summary>
    /// Leaves command at its type's default, commandCode empty and the three doubles at zero.
    /// </summary>
    public CncCommandInfo() {
    }
    /// <summary>
    /// Positional callers must pass dimensionFromStartEnd before commandLength. Assigning fields
    /// directly raises no PropertyChanged during construction.
    /// </summary>
    public CncCommandInfo(CncCommand command, string commandCode, double dimensionFromStartEnd, double commandLength, double commandTolerance) {
        this.command            = command;
        this.commandCode        = commandCode;
        this.dimensionFromStartEnd = dimensionFromStartEnd;
        this.commandLength      = commandLength;
        this.commandTolerance   = commandTolerance;
    }

    public CncCommand Command {
        get => command;
        // Each setter raises the event even when the new value equals the old one.
        set { command = value; OnPropertyChanged(nameof(Command)); }
    }

    public string CommandCode {
        get => commandCode;
        set { commandCode = value; OnPropertyChanged(nameof(CommandCode)); }
    }

    public double DimensionFromStartEnd {
        get => dimensionFromStartEnd;
        set { dimensionFromStartEnd = value; OnPropertyChanged(nameof(DimensionFromStartEnd)); }
    }

    public double CommandTolerance {
        get => commandTolerance;
        set { commandTolerance = value; OnPropertyChanged(nameof(CommandTolerance)); }
    }

    public double CommandLength {
        get => commandLength;
        set { commandLength = value; OnPropertyChanged(nameof(CommandLength)); }
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// With no subscribers the null-conditional call does nothing.
    /// </summary>
    private void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
}
