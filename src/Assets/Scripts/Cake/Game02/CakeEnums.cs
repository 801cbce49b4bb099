public enum CakeStage { FormSelection, AddingProducts, Stiring, Pouring, Baking, Decorating, Eating }

public enum FormShape { None, Box, Circle, Triangle, Star, Heart, Diamond }

// one value per stir round the bowl; Total (6) ends the stirring
public enum StirStage { None, First, Second, Third, Fourth, Fifth, Total }

public enum DecorationMode { None, Painting, Spotting }
