using System.Text.Json;
using TargetParser;

// Reads the component JSON file named by the first argument and prints the parsed model.
ITargetParser parser = new Parser();
Component component = parser.ParseComponent(File.ReadAllText(args[0]));
Console.WriteLine(JsonSerializer.Serialize(component, new JsonSerializerOptions { WriteIndented = true }));
