// Stand-in for the engine's check box decorator as the files that import Monosyne.Content name it: the one decorator,
// Monosyne.CheckBoxStateDecorator, under a global alias (the program's files import it from either namespace, some from both).
global using CheckBoxStateDecorator = Monosyne.CheckBoxStateDecorator;
